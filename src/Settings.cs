/*
 * Turns config rows into named, clamped values. The first element of each row names a SettingName,
 * and the remaining elements become floats for a Clamper. Lookups go through the indexer, and
 * Contains tells present names apart from ones that only read as a default Clamper.
 */
using System;
using System.Collections.Generic;

namespace CyreLor
{
    /// <summary>
    /// Named values of a reference, read from config as [name, value] or [name, min, max, value] rows.
    /// </summary>
    [Serializable]
    public class Settings
    {
        #region Fields
        private Dictionary<SettingName, Clamper> values = new Dictionary<SettingName, Clamper>();
        #endregion

        public Settings() { }

        public Settings(object[] rows)
        {
            if (rows == null)
            {
                return;
            }

            foreach (object row in rows)
            {
                List<float> v = new List<float>();
                SettingName name = SettingName.None;
                foreach (object o in (System.Collections.IEnumerable)row)
                {
                    if (name == SettingName.None)
                    {
                        // Enum.Parse throws on text that matches no SettingName member, so every
                        // row must start with a valid name.
                        name = (SettingName)Enum.Parse(typeof(SettingName), o.ToString());
                    }
                    else
                    {
                        v.Add(Convert.ToSingle(o));
                    }
                }
                // With fewer than three numbers only v[0] counts and the range is left open. With
                // three or more, v[0] and v[1] are the bounds and v[2] is the value, so [name, 1,
                // 5, 3] gives the range 1..5 holding 3. A later row with the same name replaces an
                // earlier one.
                values[name] = v.Count < 3 ? new Clamper(float.MinValue, float.MaxValue, v[0]) : new Clamper(v[0], v[1], v[2]);
            }
        }

        #region Properties
        /// <summary>
        /// A missing name reads as zero.
        /// </summary>
        public Clamper this[SettingName name] => values.TryGetValue(name, out Clamper c) ? c : new Clamper();
        public bool Contains(SettingName name) => values.ContainsKey(name);
        #endregion
    }
}
