using System.Collections.Generic;

namespace CyreLor
{
    /// <summary>
    /// A bonus bought for good, by grades.
    /// </summary>
    public class DataPermanentBonus : Data
    {
        public long Grade { get; set; }

        public DataPermanentBonus(string id, IReference reference) : base(id, reference) { }
        public DataPermanentBonus(Dictionary<string, object> data) : base(data) { }
    }
}
