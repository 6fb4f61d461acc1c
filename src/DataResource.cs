/*
 * A resource amount kept as a double; Increment adds the delta, then Send tells the listeners.
 */
using System.Collections.Generic;

namespace CyreLor
{
    /// <summary>
    /// An amount of a resource (gold, gems...).
    /// </summary>
    public class DataResource : Data
    {
        public double Value { get; private set; }

        public void Increment(double delta)
        {
            Value += delta;
            Send();
        }

        /// <summary>
        /// The cast drops the fraction toward zero, so 12.9 counts as 12 in prices.
        /// </summary>
        public override long GetDependence()
        {
            return (long)Value;
        }

        public DataResource(string id, IReference reference) : base(id, reference) { }
        public DataResource(Dictionary<string, object> data) : base(data) { }
    }
}
