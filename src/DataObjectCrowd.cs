using System.Collections.Generic;

namespace CyreLor
{
    /// <summary>
    /// Base record of the crowd game's objects.
    /// </summary>
    public class DataObjectCrowd : Data
    {

        public DataObjectCrowd(string id, IReference reference) : base(id, reference) { }
        public DataObjectCrowd(Dictionary<string, object> data) : base(data) { }
    }
}
