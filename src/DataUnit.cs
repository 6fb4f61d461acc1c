using System.Collections.Generic;

namespace CyreLor
{
    /// <summary>
    /// A merge unit type: how many were bought and are owned, and its sale badge.
    /// </summary>
    public class DataUnit : Data
    {
        public long BuyNumber { get; private set; }
        public long OwnNumber { get; private set; }
        public string Bonus { get; set; }
        public new ReferenceUnit Reference => (ReferenceUnit)base.Reference;

        public void Buy()
        {
            BuyNumber++;
            OwnNumber++;
            Send();
        }

        public DataUnit(string id, IReference reference) : base(id, reference) { }
        public DataUnit(Dictionary<string, object> data) : base(data) { }
    }
}
