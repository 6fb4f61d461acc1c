/*
 * Holds one catalogue map's settings; IsBattle is derived from MapType on each read rather than
 * stored, and IsAvailable stays true unless something sets it false.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CyreLor.NET
{
    /// <summary>
    /// A level of the map catalogue (ReferenceType.Scenes); Path is the scene's name.
    /// </summary>
    public class ReferenceMap : Reference, IMapEntity
    {
        public bool IsAvailable { get; set; } = true;
        public bool IsBattle => MapType == MapType.Battle;
        public string Path { get; set; }
        public string Location { get; set; }
        public List<MapTheme> Themes { get; set; }
        public MapType MapType { get; set; }
        public string Icon { get; set; }
        public string Picture { get; set; }
        /// <summary>
        /// Both sprites are loaded from Resources by path on every read, not cached.
        /// </summary>
        public Sprite IconSprite => Resources.Load<Sprite>(Icon);
        public Sprite PictureSprite => Resources.Load<Sprite>(Picture);
    }
}
