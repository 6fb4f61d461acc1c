namespace CyreLor.FARM
{
    /// <summary>
    /// The loot boxes: those owned, those opened (Total) and those bought alone, which make the
    /// next one dearer.
    /// </summary>
    public class DataLootBoxesFarm : DataCollection<DataLootBoxFarm>
    {
        public long Total { get; set; }
        public long Bought { get; set; }
        public long GoldenBought { get; set; }
        public long Owned => (long)ReferenceType.Resources.GetData<DataResource>("resources.lootBoxes").Value;
        /// <summary>
        /// The price of the next common box bought alone: its base price times the boxes bought so far.
        /// </summary>
        public double CurrentPrice => GetItem<DataLootBoxFarm>("lootBox.common").Reference.Price * Bought;

        public void OneBought(bool golden = false)
        {
            if (golden)
            {
                GoldenBought++;
            }
            else
            {
                Bought++;
            }
            Send();
        }
    }
}
