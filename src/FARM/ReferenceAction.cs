namespace CyreLor.FARM
{
    /// <summary>
    /// A shop action or time warp: its price and its reward.
    /// </summary>
    public class ReferenceAction : Reference
    {
        public ReferencePriceResource Price { get; set; }
        public ReferencePriceResource Reward { get; set; }
    }
}
