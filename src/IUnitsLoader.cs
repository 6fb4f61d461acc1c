/*
 * Static unit spawner: Create builds a unit object by id with mine and AI flags; GetRandomSpawn
 * returns a GameObject.
 */
using UnityEngine;

namespace CyreLor
{
    public interface IUnitsLoader: IStatic
    {
        GameObject Create(int unitId, bool isMine, bool ai);
        GameObject GetRandomSpawn();
    }
}
