using System;
using CyreLor;
using CyreLor.NET;
using UnityEngine;

namespace Player
{
    /// <summary>
    /// The network battle: the common services, the battle services (scene manager with the
    /// Config/Battle maps, net events dispatcher, respawn controller with a level of spawn points,
    /// AI dispatcher, units loader, profile), one connector, the unit prefabs under Models/Units
    /// and the battle objects (BattleObjectsScene). The game starts in lev_base.
    /// </summary>
    public static class BattleScene
    {
        /// <summary>
        /// The connector: "connector" (default), "onscene" or "dynamic"; `--connector X` on the
        /// command line.
        /// </summary>
        public static string Connector = Argument("--connector") ?? "connector";

        public static readonly string[] Heroes = { "Player_Knight", "Player_Archer", "Player_Mage" };

        public static void Build(Session session)
        {
            BaseScene.Build(session);
            var services = BaseScene.Services;
            StaticType.References.Instance<ReferencesContainer>().Folders.Add("Config/Battle");
            BaseScene.Add<CyreLor.NET.SceneManager>(services);
            BaseScene.Add<NetEventsDispatcher>(services);
            BaseScene.Add<RespawnController>(services);
            BaseScene.Set(BaseScene.Add<AIDispatcher>(services), "bots", 2);
            BaseScene.Set(BaseScene.Add<UnitsLoader>(services), "units", Heroes);
            BaseScene.Add<Profile>(services);
            switch (Connector)
            {
                case "dynamic": BaseScene.Add<ConnectorDynamic>(services); break;
                case "onscene": BaseScene.Set(BaseScene.Add<ConnectorOnScene>(services), "prefabs", Heroes); break;
                default: BaseScene.Set(BaseScene.Add<CyreLor.NET.Connector>(services), "prefabs", Heroes); break;
            }

            var level = new GameObject("Level").transform;
            for (int i = 0; i < 4; i++)
            {
                var spawn = BaseScene.Add<Spawn>(level, "Spawn" + i);
                BaseScene.Set(spawn, "team", i % 2);
                spawn.transform.position = new Vector3(i % 2 == 0 ? -20 : 20, 0, i < 2 ? -5 : 5);
            }

            // The unit prefabs: the engine's placeholder assets, given a unit's components.
            foreach (var hero in Heroes)
            {
                var unit = Resources.Load<GameObject>("Models/Units/" + hero);
                foreach (var type in new[] { typeof(PhotonView), typeof(PController), typeof(NetObjectsDisabler), typeof(Sync) })
                    unit.AddComponent(type);
            }
            BattleObjectsScene.Add(services);
        }

        static string Argument(string name)
        {
            int i = Array.IndexOf(Environment.GetCommandLineArgs(), name);
            return i < 0 || i + 1 >= Environment.GetCommandLineArgs().Length ? null : Environment.GetCommandLineArgs()[i + 1];
        }
    }
}
