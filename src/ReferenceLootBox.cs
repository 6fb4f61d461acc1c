namespace CyreLor
{
    /// <summary>
    /// A loot box: its rewards by weight and the price of one box bought alone.
    /// </summary>
    public class ReferenceLootBox : Reference
    {
        public ReferenceCollection<ReferenceRewardWeight> Rewards { get; set; }
        public double Price { get; set; }
    }
}
