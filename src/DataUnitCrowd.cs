/*
 * Wraps crowd data for units, adding only a typed view of its reference; construction,
 * serialization and deserialization are all passed to the base class unchanged.
 */
namespace CyreLor
{
    using System.Collections.Generic;
    using UnityEngine;

    public class DataUnitCrowd : DataObjectCrowd
    {
        /// <summary>
        /// Hides the base property; the cast throws InvalidCastException whenever the stored
        /// reference is not a ReferenceUnitCrowd.
        /// </summary>
        public new ReferenceUnitCrowd Reference { get { return (ReferenceUnitCrowd)base.Reference; } }

        public DataUnitCrowd(string id, IReference reference) : base(id, reference)
        {
            
        }

        public DataUnitCrowd(Dictionary<string, object> data) : base(data)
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
