/*
 * Drives matchmaking and spawning for a Photon battle. Connect starts the Photon connection and
 * sets the nickname. Once the lobby is joined, OnJoinedLobby picks the scene of the fullest listed
 * room, or a random map, and asks subscribers to load it. The LevelLoaded reaction then calls
 * Join, which enters a room tied to that scene, and OnJoinedRoom spawns the local hero through
 * SpawnWithTeam and InitialSpawn. A failed connection switches Photon to offline mode and creates
 * a room directly. The team and playerPrefab fields carry state from hero selection and team
 * balancing into the spawn path.
 */
using System.Collections;
using UnityEngine;
using Photon;
using ExitGames.Client.Photon;
using UnityEngine.SceneManagement;
using Hashtable = ExitGames.Client.Photon.Hashtable;

namespace CyreLor.NET
{
    public class Connector : StaticBehaviour, IConnector
    {
        /// <summary>
        /// Hero prefab names under Models/Units. SetHero copies one into playerPrefab, and
        /// GetRandomPrefab picks one of them.
        /// </summary>
        [SerializeField] string[] prefabs;

        string login = "Player";

        /// <summary>
        /// Passed to ConnectUsingSettings, so only clients that use the same value are matched
        /// together.
        /// </summary>
        [SerializeField] string version = "0.0";
        [SerializeField] string playerPrefab = "Player_Knight";
        /// <summary>
        /// Room capacity, used only by CreateRoom. Rooms made through Join get no MaxPlayers from
        /// this class.
        /// </summary>
        [SerializeField] byte players = 2;

        /// <summary>
        /// Team of the local hero. SpawnWithTeam sets it for human spawns only, and Team exposes
        /// it.
        /// </summary>
        int team;

        DataString dataString;
        DataWeapons dataWeapons;

        public void Init()
        {
        }

        /// <summary>
        /// Spawns at the team's respawn point. The team and weapon id travel in the instantiation
        /// data; a human's are also published as player properties, so later joiners can count
        /// teams.
        /// </summary>
        public GameObject InitialSpawn(bool ai, int team, string weaponId)
        {
            // The respawn point depends on the team, so the team must be chosen before this call;
            // SpawnWithTeam does that.
            Transform t = ExtensionsBase.Instance<IRespawnController>(StaticType.RespawnController).GetPoint(team);

            object[] instObjData = new object[]
            {
                team,
                weaponId
            };

            Hashtable props = new Hashtable();
            props.Add("team", team);
            props.Add("weaponId", weaponId);

            // A bot is not this client's player, so its team and weapon are not published.
            if (!ai)
                PhotonNetwork.player.SetCustomProperties(props);

            // playerPrefab is a name relative to Models/Units and is changed by SetHero; for
            // example, "Player_Knight" becomes "Models/Units/Player_Knight".
            string playerPrefabName = "Models/Units/" + playerPrefab;

            // A human unit is owned by this client. A bot is made as a scene object, which belongs
            // to the room rather than to one player.
            if (!ai)
                return PhotonNetwork.Instantiate(playerPrefabName, t.position, t.rotation, 0, instObjData);
            else
                return PhotonNetwork.InstantiateSceneObject(playerPrefabName, t.position, t.rotation, 0, instObjData);
        }

        void Start()
        {
            // Subscribing to the scene manager is what lets LevelLoaded reach Reaction.
            ExtensionsBase.AddSubscriber(StaticType.UI, this);
            ExtensionsBase.AddSubscriber(StaticType.ProfileCommon, this);
            ExtensionsBase.AddSubscriber(StaticType.SceneManager, this);

            // When the scene already counts as a battle at start, the connection begins at once
            // instead of waiting for ToBattle.
            if (ExtensionsBase.Instance<ISceneManager>(StaticType.SceneManager).InBattle)
                Connect();
        }

        /// <summary>
        /// The first string is the scene name. The first listed room with the same "Scene" value is
        /// joined. Otherwise a room named "room_" plus the scene is joined or created, so clients
        /// on the same map meet there.
        /// </summary>
        void Join(params object[] parameters)
        {
            Hashtable levelProp = new Hashtable();
            levelProp["Scene"] = parameters.Get<string>(0);

            string[] levelProperty = { "Scene" };
            RoomOptions roomOptions = new RoomOptions()
            {
                CustomRoomProperties = levelProp,
                CustomRoomPropertiesForLobby = levelProperty
            };

            bool exist = false;
            // Only the first matching room is joined. If that room is gone by the time of the
            // request, JoinOrCreateRoom makes a new one under the same name.
            foreach (var room in PhotonNetwork.GetRoomList())
            {
                if (object.Equals(room.CustomProperties["Scene"], levelProp["Scene"]))
                {
                    PhotonNetwork.JoinOrCreateRoom(room.Name, roomOptions, TypedLobby.Default);
                    exist = true;
                    break;
                }
            }

            // For example, scene "Arena" with no listed match leads to room "room_Arena", which
            // every client on that scene then shares.
            if (!exist)
                PhotonNetwork.JoinOrCreateRoom("room_" + levelProp["Scene"], roomOptions, TypedLobby.Default);

        }

        public void Connect()
        {
            // The ping is only logged, and it is read before the connection request is made.
            int ping = PhotonNetwork.GetPing();
            Debug.Log("Connect()! Ping: " + ping);
            PhotonNetwork.ConnectUsingSettings(version);

            // The login string is fetched here if ProfileLoaded has not filled it yet. The
            // nickname is set right after ConnectUsingSettings returns.
            if (dataString == null)
                dataString = ExtensionsBase.GetData<DataString>(ReferenceType.Strings, "strings.login");

            PhotonNetwork.player.NickName = dataString.Value;
        }

        /// <summary>
        /// Photon callback for a failed connection. The game falls back to a local offline room
        /// instead of stopping.
        /// </summary>
        void OnConnectionFail(DisconnectCause cause)
        {
            Debug.Log(cause);
            Offline();
        }

        public void CheckOnStart()
        {
            bool master = PhotonNetwork.isMasterClient;
        }

        void Offline()
        {
            Debug.Log("Offline mode");
            // Offline mode is switched on before CreateRoom so that the room is made locally.
            PhotonNetwork.offlineMode = true;
            CreateRoom();
        }

        void OnJoinedLobby()
        {
            Debug.Log("OnJoinedLobby()!");

            var rooms = PhotonNetwork.GetRoomList();

            string bestLevel = "";

            int counter = 0;
            // Keeps the scene of the room with the most players. Ties keep the earlier room, and
            // empty rooms never win because a count must beat 0. For example, rooms with 1, 3 and
            // 3 players give the scene of the second room.
            for (int i = 0; i < rooms.Length; i++)
            {
                if (rooms[i].PlayerCount > counter)
                {
                    bestLevel = (string)rooms[i].CustomProperties["Scene"];
                    counter = rooms[i].PlayerCount;
                }
            }

            // With no listed room that has players, a random map is chosen. The load request then
            // leads to LevelLoaded and Join.
            if (string.IsNullOrEmpty(bestLevel))
                bestLevel = ExtensionsBase.Instance<ISceneManager>(StaticType.SceneManager).GetRandomMap();

            Event(Message.LoadLevelRequest, bestLevel);
        }

        /// <summary>
        /// Photon callback after Join or CreateRoom succeeds. The hero is spawned even outside a
        /// battle scene, but it is bound to input and UI only when the scene manager reports a
        /// battle.
        /// </summary>
        void OnJoinedRoom()
        {
            Debug.LogError("OnJoinedRoom()! Players: " + PhotonNetwork.room.PlayerCount, this);

            // Weapon data is loaded once and reused; its Current id goes with the hero.
            if (dataWeapons == null)
                dataWeapons = ExtensionsBase.GetDatas<DataWeapons>(ReferenceType.Weapons);

            var myPlayer = SpawnWithTeam(false, dataWeapons.Current.Id);

            if(ExtensionsBase.Instance<ISceneManager>(StaticType.SceneManager).InBattle)
            {
                Event(Message.Choose, myPlayer.transform, myPlayer.GetComponent<PController>());
                myPlayer.GetComponent<PController>().IsMine = true;
                myPlayer.GetComponent<NetObjectsDisabler>().Init();

                ExtensionsBase.Reaction(StaticType.UI, Message.RequestPage, Page.Battle);
            }

            if (PhotonNetwork.isMasterClient)
                Event(Message.CreateRoom);
        }

        public GameObject SpawnWithTeam(bool ai, string weaponId)
        {

                int teamZeroPlayers = 0;
                int teamOnePlayers = 0;

                // Only players who published a team are counted, so bots never are. Any team value
                // other than 0 counts toward team one.
                foreach (var player in PhotonNetwork.playerList)
                {
                    if (player.CustomProperties.ContainsKey("team"))
                    {
                        if ((int)player.CustomProperties["team"] == 0)
                            teamZeroPlayers++;
                        else
                            teamOnePlayers++;
                    }
                }

                // Ties go to team 0. For example, 2 on team 0 and 1 on team 1 gives team 1, while
                // 1 and 1 gives team 0.
                int spawnTeam = (teamZeroPlayers > teamOnePlayers) ? 1 : 0;
                // Team stays the local hero's; a bot's team is not kept.
                if (!ai)
                    team = spawnTeam;

            return InitialSpawn(ai, spawnTeam, weaponId);
        }

        protected virtual void OnDisconnectedFromPhoton()
        {
            Debug.LogError("OnDisconnectedFromPhoton");
            // On any disconnect, the UI is asked to load the base level.
            ExtensionsBase.Reaction(StaticType.UI, Message.LoadLevelRequest, "lev_base");
        }

        /// <summary>
        /// Photon callback after a random join fails; a new room is made instead.
        /// </summary>
        void OnPhotonRandomJoinFailed()
        {
            Debug.Log("OnPhotonRandomJoinFailed()!");
            CreateRoom();
        }

        void CreateRoom()
        {
            Debug.LogError("CreateRoom()!");

            Hashtable levelProp = new Hashtable();
            // The Scene key is listed for the lobby so that OnJoinedLobby and Join can read the
            // room's map from the room list.
            string[] levelProperty = { "Scene" };
            string bestLevel = ExtensionsBase.Instance<ISceneManager>(StaticType.SceneManager).GetRandomMap();
            levelProp["Scene"] = bestLevel;
            RoomOptions roomOptions = new RoomOptions()
            {
                IsVisible = true,
                MaxPlayers = players,
                CustomRoomProperties = levelProp,
                CleanupCacheOnLeave = true,
                CustomRoomPropertiesForLobby = levelProperty
            };

            // The name adds a random float in [0, 99999]. If two calls pick the same name, the
            // second joins the first room instead of making a new one.
            PhotonNetwork.JoinOrCreateRoom(
                "room_"+UnityEngine.Random.Range(0f, 99999f),
                roomOptions,
                TypedLobby.Default);
        }

        void OnCreateRoom()
        {
            Debug.LogError("OnCreateRoom()!");
        }

        public override void Reaction(Message type, params object[] parameters)
        {
            // HeroChase carries a prefab index. ToBattle connects only when not yet connected, so
            // repeated requests do nothing.
            switch (type)
            {
                case Message.HeroChase:
                    SetHero(parameters.Get<int>(0));
                    break;
                case Message.ToBattle:
                    if (PhotonNetwork.connected)
                        return;

                    Connect();
                    break;
                case Message.LevelLoaded:
                    // The first bool tells whether a battle level was loaded. The whole array goes
                    // to Join, which reads the scene name from the first string.
                    bool isInBattleLevel = parameters.Get<bool>(0);

                    if (isInBattleLevel)
                        Join(parameters);
                    else
                        ExtensionsBase.Reaction(StaticType.UI, Message.RequestPage, Page.Base);
                    break;
                case Message.Disconnect:
                    PhotonNetwork.Disconnect();
                    break;
                case Message.ProfileLoaded:
                    // Refreshes the login string so that the next Connect uses the loaded
                    // profile's name.
                    dataString = ExtensionsBase.GetData<DataString>(ReferenceType.Strings, "strings.login");
                    break;
                default:
                    break;
            }
        }

        public override StaticType StaticType => StaticType.Connector;

        public bool IsMaster => PhotonNetwork.isMasterClient;
        /// <summary>
        /// Bots from the AI dispatcher plus the humans in the room. Outside a room, only bots are
        /// counted.
        /// </summary>
        public int PlayersCount
        {
            get
            {
                int count = ExtensionsBase.Instance<IAIDispacther>(StaticType.AIDispatcher).CurrentBots;
                if (PhotonNetwork.room != null)
                    count += PhotonNetwork.room.PlayerCount;

                return count;
            }
        }
        public int MaxPlayersCount => players;

        /// <summary>
        /// Counts humans only, so bots never make the room ready. It needs a current room.
        /// </summary>
        public bool Ready => PhotonNetwork.room.PlayerCount >= 2;

        public bool Master => PhotonNetwork.isMasterClient;
        public int Team => team;

        public void SetHero(int hero)
        {
            // Clamps the index into the prefabs range: with 3 prefabs, -1 gives 0 and 7 gives 2.
            if (hero < 0)
                hero = 0;
            if (hero > prefabs.Length - 1)
                hero = prefabs.Length - 1;

            Debug.LogError(hero + " from " + prefabs.Length);
            playerPrefab = prefabs[hero];
        }

        public string GetRandomPrefab()
        {
            return prefabs.RandomElement();
        }
    }

}
