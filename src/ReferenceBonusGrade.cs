using System.Collections.Generic;

namespace CyreLor
{
    /// <summary>
    /// One grade of a permanent bonus: its level, values and price.
    /// </summary>
    public class ReferenceBonusGrade : Reference
    {
        private Settings settings;

        public string Bonus { get; set; }
        public long Level { get; set; }
        public ReferencePriceResource Price { get; set; }
        /// <summary>
        /// Rows [name, value] or [name, min, max, value] of Settings.
        /// </summary>
        public List<object> Values { get; set; }
        public Settings Settings => settings ?? (settings = new Settings(Values?.ToArray()));
    }
}
