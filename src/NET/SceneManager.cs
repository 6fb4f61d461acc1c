/*
 * On Start it subscribes to Connector and UI and runs the startup level through the same Load
 * coroutine that LoadLevelRequest messages start, with parameter 0 as the scene path. Load
 * resolves the path against the Scenes references. Only after a one-frame wait does it record the
 * map as current and notify UI, so CurrentMap and InBattle keep the previous map until then.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace CyreLor.NET
{
    /// <summary>
    /// Loads the level a LoadLevelRequest names, from the connector or the UI, and a frame later
    /// tells the UI LevelLoaded(isBattle, scene, map). The maps are the Scenes references.
    /// </summary>
    public class SceneManager : StaticBehaviour, ISceneManager
    {
        [SerializeField] private string startLevel = "lev_base";

        IMapEntity currentMap;

        #region ISceneManager
        public bool InBattle => currentMap != null && currentMap.IsBattle;
        public IMapEntity CurrentMap => currentMap;
        /// <summary>
        /// Rebuilt from the Scenes references on every access; references that do not implement
        /// IMapEntity are dropped.
        /// </summary>
        public List<IMapEntity> Maps => ExtensionsBase.GetRefs<ReferenceCollection>(ReferenceType.Scenes).All.OfType<IMapEntity>().ToList();

        /// <summary>
        /// The path of a random available battle map.
        /// </summary>
        public string GetRandomMap()
        {
            var maps = GetMapsByType(MapType.Battle).Where(x => x.IsAvailable).ToList();
            // Needs at least one available battle map. The int Random.Range excludes its maximum,
            // so with three maps the index is 0, 1 or 2.
            return maps[Random.Range(0, maps.Count)].Path;
        }

        public List<IMapEntity> GetMapsByType(MapType mapType)
        {
            return Maps.Where(x => x.MapType == mapType).ToList();
        }
        #endregion

        public override void Reaction(Message message, params object[] parameters)
        {
            if (message == Message.LoadLevelRequest)
                StartCoroutine(Load(parameters.Get<string>(0)));
        }

        IEnumerator Load(string scene)
        {
            IMapEntity map = Maps.FirstOrDefault(x => x.Path == scene);
            // An unknown path logs an error and leaves currentMap unchanged.
            if (map == null)
            {
                Debug.LogErrorFormat(this, "No level '{0}'", scene);
                yield break;
            }

            Debug.LogFormat("Loading level {0}", scene);
            UnityEngine.SceneManagement.SceneManager.LoadScene(scene);
            // Unity's LoadScene finishes on the next frame, so waiting one frame lets the new
            // scene be in place before UI is told.
            yield return null;

            currentMap = map;
            ExtensionsBase.Reaction(StaticType.UI, Message.LevelLoaded, map.IsBattle, scene, map);
        }

        void Start()
        {
            ExtensionsBase.AddSubscriber(StaticType.Connector, this);
            ExtensionsBase.AddSubscriber(StaticType.UI, this);
            StartCoroutine(Load(startLevel));
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Undoes both Start subscriptions, so a destroyed manager is no longer registered with
            // them.
            ExtensionsBase.RemoveSubscriber(StaticType.Connector, this);
            ExtensionsBase.RemoveSubscriber(StaticType.UI, this);
        }

        public override StaticType StaticType => StaticType.SceneManager;
    }
}
