namespace CyreLor
{
    /// <summary>
    /// The farm's config: when the market opens and its ad price.
    /// </summary>
    public class ReferenceFarm : ReferenceCollection
    {
        public RequirementTimeResource TimeMarketOpens { get; set; }
        public ReferencePriceAds MarketPrice { get; set; }
        /// <summary>
        /// Filled slots needed to open the market.
        /// </summary>
        public int MarketOpensAt { get; set; }
    }
}
