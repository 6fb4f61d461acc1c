/*
 * A whole number in the profile: Set stores it, then Send tells the record's and its collection's
 * listeners.
 */
using System.Collections.Generic;

namespace CyreLor
{
    /// <summary>
    /// A whole number kept in the profile.
    /// </summary>
    public class DataLong : Data
    {
        public long Value { get; private set; }

        public void Set(long value)
        {
            Value = value;
            Send();
        }

        /// <summary>
        /// Prices and requirements use the stored number unchanged.
        /// </summary>
        public override long GetDependence()
        {
            return Value;
        }

        public DataLong(string id, IReference reference) : base(id, reference) { }
        public DataLong(Dictionary<string, object> data) : base(data) { }
    }
}
