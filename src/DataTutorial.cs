using System.Collections.Generic;

namespace CyreLor
{
    /// <summary>
    /// A tutorial and whether the player finished it.
    /// </summary>
    public class DataTutorial : Data
    {
        public bool IsCompleted { get; private set; }

        public DataTutorial(string id, IReference reference) : base(id, reference) { }
        public DataTutorial(Dictionary<string, object> data) : base(data) { }
    }
}
