using System.Linq;

namespace CyreLor.FARM
{
    /// <summary>
    /// The farm's slots and their income, which a temporary multiplier can change for a while.
    /// </summary>
    public class DataSlotsFarm : DataCollection<DataSlotFarm>
    {
        #region Properties
        public double IncomeFactor { get; set; } = 1;
        /// <summary>
        /// When the temporary multiplier ends (seconds since 1970).
        /// </summary>
        public double IncomeFactorEnd { get; set; }
        public new ReferenceSlotsFarm Reference => (ReferenceSlotsFarm)base.Reference;
        /// <summary>
        /// Gold per second of all slots.
        /// </summary>
        public double CurrentIncome => Items.Sum(x => x.Income) * (ExtensionsBase.CurrentTime() < IncomeFactorEnd ? IncomeFactor : 1);
        #endregion

        public void MultiplyCurrentIncomeTemporarily(float factor)
        {
            IncomeFactor = factor;
            IncomeFactorEnd = ExtensionsBase.CurrentTime() + Reference.TemporarySeconds;
            Send();
        }
    }
}
