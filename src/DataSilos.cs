using System;
using System.Linq;

namespace CyreLor
{
    /// <summary>
    /// The silo's upgrades in order; Current is the index of the one reached.
    /// </summary>
    public class DataSilos : DataCollection<DataSilo>
    {
        #region Properties
        public long Current { get; set; }
        public new ReferenceSilos Reference => (ReferenceSilos)base.Reference;
        public DataSilo CurrentSilo => Items[(int)Current];
        public DataSilo NextSilo => MaxLevel ? null : Items[(int)Current + 1];
        public bool MaxLevel => Current >= Items.Count - 1;
        public int CurrentGrade => (int)Current;
        /// <summary>
        /// Level-up upgrades reached.
        /// </summary>
        public int CurrentLevel => Items.Take((int)Current + 1).Count(x => x.Reference.LevelUp);

        public event Action OnLevelBought;
        #endregion

        /// <summary>
        /// Moves to the next silo when the player's rank is above the level by more than 2 and the
        /// price is paid.
        /// </summary>
        public void Buy(IPayer payer)
        {
            if (MaxLevel || StaticType.RankSystem.Instance<IRankSystem>().Current.Level <= CurrentLevel + 2 || !NextSilo.Reference.Price.Pay(payer))
            {
                return;
            }

            Current++;
            Send();
            OnLevelBought?.Invoke();
        }
    }
}
