/*
 * Static weapon loader: prepares a model for spawning and finds weapon objects by name.
 */
using UnityEngine;

namespace CyreLor
{
    public interface IWeaponsLoader : IStatic
    {
        void PrepareModelToSpawn(GameObject model);
        GameObject GetWeaponByName(string name);
    }
}
