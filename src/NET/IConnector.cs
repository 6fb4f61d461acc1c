using UnityEngine;

namespace CyreLor.NET
{
    /// <summary>
    /// A Photon connector (StaticType.Connector): connects, joins a room and spawns the local hero.
    /// Its events (Choose, CreateRoom, LoadLevelRequest, JoinRoom, Connected, Disconnected) go to
    /// its subscribers; the scene manager loads the level a LoadLevelRequest names.
    /// </summary>
    public interface IConnector : IStatic
    {
        bool IsMaster { get; }
        /// <summary>
        /// Room players plus the AI dispatcher's bots.
        /// </summary>
        int PlayersCount { get; }
        int MaxPlayersCount { get; }
        bool Ready { get; }
        bool Master { get; }
        int Team { get; }

        void Init();
        void Connect();
        void CheckOnStart();
        GameObject InitialSpawn(bool ai, int team, string weaponId);
        GameObject SpawnWithTeam(bool ai, string weaponId);
        /// <summary>
        /// Picks the hero prefab by index.
        /// </summary>
        void SetHero(int hero);
        string GetRandomPrefab();
    }
}
