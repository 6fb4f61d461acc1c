using System.Linq;

namespace CyreLor
{
    /// <summary>
    /// The player's weapons (ReferenceType.Weapons); Current is the chosen one, the first until
    /// one is chosen.
    /// </summary>
    public class DataWeapons : DataCollection
    {
        public string CurrentId { get; set; }

        public Data Current => GetItem<Data>(CurrentId) ?? Items.FirstOrDefault();
    }
}
