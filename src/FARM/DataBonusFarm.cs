/*
 * Narrows a permanent bonus to expose a typed reference; construction, serialization and
 * deserialization all defer to the base class unchanged.
 */
using System.Collections.Generic;
using UnityEngine;
using BreadBox;

namespace CyreLor.FARM
{
    public class DataBonusFarm : DataPermanentBonus
    {
        /// <summary>
        /// Hides the base property with a cast, so a non-null reference of another type throws
        /// InvalidCastException when read.
        /// </summary>
        new public ReferenceBonusFarm Reference => (ReferenceBonusFarm)base.Reference;

        public DataBonusFarm(string id, IReference reference) : base(id, reference) { }
        public DataBonusFarm(Dictionary<string, object> data) : base(data) { }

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
