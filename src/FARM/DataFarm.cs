using System.Linq;

namespace CyreLor.FARM
{
    /// <summary>
    /// The farm's state: season and counters, with its rank and slots.
    /// </summary>
    public class DataFarm : DataCollection
    {
        #region Properties
        private IRankSystem rank;

        public long Season { get; set; }
        public long HarvestedTimes { get; set; }
        public long TotalSwipes { get; set; }
        public long OpenedPlants => ReferenceType.Plants.GetDatas<DataPlants>().Items.Count(x => x.Opened);
        public new ReferenceFarm Reference => (ReferenceFarm)base.Reference;
        public IRankSystem Rank => rank ?? (rank = StaticType.RankSystem.Instance<IRankSystem>());
        public DataSlotsFarm Slots => ReferenceType.Slots.GetDatas<DataSlotsFarm>();
        #endregion

        /// <summary>
        /// Turns the season's gold into seeds (by the seeds income coefficient), clears it, restarts the
        /// market's timer and counts the harvest.
        /// </summary>
        public void NextSeason()
        {
            DataResource gold = ReferenceType.Resources.GetData<DataResource>("resources.gold.season");
            double bonus = System.Math.Floor(gold.Value * ReferenceType.PermatentBonuses.GetDatas<DataBonusesFarm>().Reference.SeedsIncomeCoefficient);
            ReferenceType.Resources.GetData<DataResource>("resources.seeds").Increment(bonus);
            ReferenceType.Resources.GetData<DataResource>("resources.seeds.total").Increment(bonus);
            gold.Increment(-gold.Value);
            ReferenceType.Longs.GetData<DataLong>(Reference.TimeMarketOpens.ResourceId).Set((long)ExtensionsBase.CurrentTime());
            Season++;
            HarvestedTimes++;
            Send();
        }
    }
}
