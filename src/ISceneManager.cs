/*
 * Static scene service: a battle flag, the current map and the map list, a random map as a string,
 * and maps filtered by type.
 */
using System.Collections.Generic;

namespace CyreLor
{
    public interface ISceneManager: IStatic
    {
        bool InBattle { get; }
        IMapEntity CurrentMap { get; }
        List<IMapEntity> Maps { get; }

        string GetRandomMap();
        List<IMapEntity> GetMapsByType(MapType mapType);
    }
}
