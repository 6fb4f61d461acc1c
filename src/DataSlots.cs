using System.Linq;

namespace CyreLor
{
    /// <summary>
    /// The merge board's slots (ReferenceType.Slots) and how many units may spawn at once.
    /// </summary>
    public class DataSlots : DataCollection<DataSlot>
    {
        public int Spawns => ((ReferenceSlots)Reference).Spawns;

        /// <summary>
        /// The first slot without a unit; null when the board is full.
        /// </summary>
        public DataSlot GetFree()
        {
            return Items.FirstOrDefault(x => x.UnitId == null);
        }
    }
}
