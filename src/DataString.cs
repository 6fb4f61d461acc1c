using System.Collections.Generic;

namespace CyreLor
{
    /// <summary>
    /// A text kept in the profile (login, player id).
    /// </summary>
    public class DataString : Data
    {
        public string Value { get; private set; }

        public void Set(string value)
        {
            Value = value;
            Send();
        }

        public DataString(string id, IReference reference) : base(id, reference) { }
        public DataString(Dictionary<string, object> data) : base(data) { }
    }
}
