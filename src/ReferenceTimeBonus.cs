using System.Collections.Generic;

namespace CyreLor
{
    /// <summary>
    /// A bonus that runs for Duration seconds with its values.
    /// </summary>
    public class ReferenceTimeBonus : Reference
    {
        private Settings settings;

        public float Duration { get; set; }
        public List<object> Values { get; set; }
        public Settings Settings => settings ?? (settings = new Settings(Values?.ToArray()));
    }
}
