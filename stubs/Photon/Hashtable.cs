// Stand-in for ExitGames' Hashtable (Photon's property table).
using System.Collections.Generic;

namespace ExitGames.Client.Photon
{
    /// <summary>A dictionary whose indexer gives null for a missing key, as Photon's does.</summary>
    public class Hashtable : Dictionary<object, object>
    {
        public new object this[object key]
        {
            get { object value; return TryGetValue(key, out value) ? value : null; }
            set { base[key] = value; }
        }
    }
}
