/*
 * Wraps a silo record on top of Data, typing its reference as ReferenceSilo and keeping the base
 * class's serialization as is.
 */
using System.Collections.Generic;

namespace CyreLor
{
    public class DataSilo : Data
    {
        private ReferenceSilos cRef;
        private ReferenceSilos CRef
        {
            // Loads the silo references on first access and caches them in cRef; if the lookup
            // returns null, it runs again on the next access.
            get { return cRef ?? (cRef = ExtensionsBase.GetRefs<ReferenceSilos>(ReferenceType.Silos)); }
        }
        public new ReferenceSilo Reference
        {
            // This cast throws if the base reference is not a ReferenceSilo.
            get { return (ReferenceSilo)base.Reference; }
        }

        public DataSilo(string id, IReference reference)
            : base(id, reference) { 
            
        }

        public DataSilo(Dictionary<string, object> data)
            : base(data)
        {
            
        }

        public override void Deserealize(Dictionary<string, object> data)
        {
            base.Deserealize(data);
        }

        public override Dictionary<string, object> Serialize()
        {
            return base.Serialize();
        }
    }
}
