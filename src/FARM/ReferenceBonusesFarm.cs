namespace CyreLor.FARM
{
    /// <summary>
    /// The farm's permanent bonuses; SeedsIncomeCoefficient turns season gold into seeds.
    /// </summary>
    public class ReferenceBonusesFarm : ReferenceCollection<ReferenceBonusFarm>
    {
        public double SeedsIncomeCoefficient { get; set; }
    }
}
