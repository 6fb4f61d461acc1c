using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace CyreLor
{
    /// <summary>
    /// The game's entities (StaticType.Entities).
    /// </summary>
    public class EntitiesContainer : StaticBehaviour, IEntitiesContainer
    {
        [SerializeField] private List<WeaponEntity> weapons = new List<WeaponEntity>();

        public override StaticType StaticType => StaticType.Entities;

        /// <summary>
        /// null when no weapon has that id.
        /// </summary>
        public IWeaponEntity GetWeaponByID(int id)
        {
            return weapons.FirstOrDefault(x => x.Id == id.ToString());
        }
    }
}
