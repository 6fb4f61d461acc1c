namespace CyreLor.FARM
{
    public class ReferenceSlotsFarm : ReferenceCollection<ReferenceSlotFarm>
    {
        /// <summary>
        /// How long a temporary income multiplier lasts.
        /// </summary>
        public double TemporarySeconds { get; set; }
    }
}
