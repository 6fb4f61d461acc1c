using System.Collections.Generic;

namespace CyreLor
{
    /// <summary>
    /// A plant of the profile; Opened once it was first planted.
    /// </summary>
    public class DataPlant : Data
    {
        public bool Opened { get; set; }
        public new ReferencePlant Reference => (ReferencePlant)base.Reference;

        public DataPlant(string id, IReference reference) : base(id, reference) { }
        public DataPlant(Dictionary<string, object> data) : base(data) { }
    }
}
