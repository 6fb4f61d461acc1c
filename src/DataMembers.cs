using System.Collections.Generic;

namespace CyreLor
{
    /// <summary>
    /// The rows of a leaderboard; each Load replaces them all.
    /// </summary>
    public class DataMembers : DataCollection<DataMember>
    {
        public override void Deserealize(Dictionary<string, object> data)
        {
            Items.Clear();
            base.Deserealize(data);
        }
    }
}
