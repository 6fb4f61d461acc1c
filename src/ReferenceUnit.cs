using System.Collections.Generic;

namespace CyreLor
{
    /// <summary>
    /// A merge unit's config: name, level, icons, price, unlock requirement and stats.
    /// </summary>
    public class ReferenceUnit : Reference
    {
        private Settings settings;

        public string Name { get; set; }
        public long Level { get; set; }
        /// <summary>
        /// Icon path prefix; GetIcon adds "_type" and the quality.
        /// </summary>
        public string Icon { get; set; }
        public ReferencePriceResource Price { get; set; }
        public RequirementUnitLevel Requrement { get; set; }
        /// <summary>
        /// Rows [name, value] or [name, min, max, value] of Settings.
        /// </summary>
        public List<object> Values { get; set; }
        public Settings Settings => settings ?? (settings = new Settings(Values?.ToArray()));

        public IPrice GetPrice(IPayer payer)
        {
            return Price;
        }

        public string GetIcon(string type, string quality)
        {
            return $"{Icon}_{type}{quality}";
        }
    }
}
