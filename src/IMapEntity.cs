/*
 * Map description entity: an availability flag, a battle flag, path and location strings, a list
 * of themes, the map type, and icon and picture sprites.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CyreLor
{
    public interface IMapEntity : IEntity
    {
        bool IsAvailable { get; set; }

        bool IsBattle { get; }

        string Path { get; }

        string Location { get; }

        List<MapTheme> Themes { get; }

        MapType MapType { get; }

        Sprite IconSprite { get; }

        Sprite PictureSprite { get; }
    }
}
