namespace CyreLor
{
    /// <summary>
    /// A reward of the income the farm earns in Seconds, paid into ResourceId.
    /// </summary>
    public class ReferenceRewardEarning : ReferencePriceResource
    {
        public int Seconds { get; set; }
    }
}
