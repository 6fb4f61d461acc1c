namespace CyreLor
{
    /// <summary>
    /// A reward of a loot box with its weight in the draw.
    /// </summary>
    public class ReferenceRewardWeight : ReferencePriceResource
    {
        public long Weight { get; set; }
    }
}
