/*
 * Keeps a float within min and max by clamping each value passed to Set, to Plus or to the
 * three-value constructor.
 */
using System;
using UnityEngine;

namespace CyreLor
{
    /// <summary>
    /// A value held between min and max.
    /// </summary>
    [Serializable]
    public class Clamper
    {
        #region Fields
        public float min, max, current;
        #endregion

        #region Properties
        /// <summary>
        /// Share of the range, 0..1.
        /// </summary>
        public float Percent => max == min ? 0 : (current - min) / (max - min);
        #endregion

        public Clamper() { }
        public Clamper(float min, float max, float current) { this.min = min; this.max = max; Set(current); }

        #region Methods
        public void Set(float value) { current = Mathf.Clamp(value, min, max); }
        /// <summary>
        /// The sum is clamped, so with min 0, max 10 and current 8, Plus(5) leaves 10.
        /// </summary>
        public void Plus(float delta) { Set(current + delta); }
        /// <summary>
        /// A null Clamper reads as 0.
        /// </summary>
        public static implicit operator float(Clamper clamper) => clamper == null ? 0 : clamper.current;
        #endregion
    }
}
