using System.Linq;

namespace CyreLor
{
    /// <summary>
    /// The splat levels (ReferenceType.Scenes); the current one is the first not ended yet
    /// (the last level once all are).
    /// </summary>
    public class DataLevelsSplat : DataCollection<DataLevelSplat>
    {
        public DataLevelSplat CurrentLevel => Items.OrderBy(x => x.Reference.Order).FirstOrDefault(x => x.EndTime == 0) ?? Items.OrderBy(x => x.Reference.Order).Last();
        public long Current => CurrentLevel.Reference.Order;
        public string CurrentLevelName => Current.ToString();
    }
}
