/*
 * Connects to Photon on request and puts this client's hero into a room bound to the current
 * scene. ToBattle starts the connection, and OnJoinedLobby asks for a level. The LevelLoaded
 * reaction calls Join to enter a room for that scene. OnJoinedRoom then picks the team with fewer
 * published members and spawns the hero when the scene manager reports a battle. The chosen team
 * is both published as a player property and packed into the instantiation data, so later joiners
 * balance against it. The public spawn methods of IConnector return null here; spawning happens
 * only in the private InitialSpawn.
 */
using System.Collections;
using UnityEngine;
using Photon;
using ExitGames.Client.Photon;
using UnityEngine.SceneManagement;
using Hashtable = ExitGames.Client.Photon.Hashtable;

namespace CyreLor.NET
{
    public class ConnectorOnScene : StaticBehaviour, IConnector
    {
        /// <summary>
        /// Hero prefab names. SetHero stores one in playerPrefab for the next spawn.
        /// </summary>
        [SerializeField] string[] prefabs;

        string login = "Player";

        [SerializeField] string version = "0.0";
        [SerializeField] string playerPrefab = "Player_Knight";
        /// <summary>
        /// Room capacity, used by CreateRoom.
        /// </summary>
        [SerializeField] byte players = 2;

        /// <summary>
        /// Chosen in OnJoinedRoom and used by the next InitialSpawn.
        /// </summary>
        int team;

        DataString dataString;
        DataWeapons dataWeapons;

        public void Init()
        {
        }

        public GameObject SpawnWithTeam(bool ai, string weaponId)
        {
            // Returns null; the hero is spawned by the private InitialSpawn after joining.
            return null;
        }

        public GameObject InitialSpawn(bool ai, int team, string weaponId)
        {
            return null;
        }

        public bool IsMaster => PhotonNetwork.isMasterClient;
        public int PlayersCount
        {
            get
            {
                // Bots plus the humans in the room. Outside a room, only bots are counted.
                int count = ExtensionsBase.Instance<IAIDispacther>(StaticType.AIDispatcher).CurrentBots;
                if (PhotonNetwork.room != null)
                    count += PhotonNetwork.room.PlayerCount;

                return count;
            }
        }
        public int MaxPlayersCount => players;

        /// <summary>
        /// Counts humans only and needs a current room.
        /// </summary>
        public bool Ready => PhotonNetwork.room.PlayerCount >= 2;

        public bool Master => PhotonNetwork.isMasterClient;
        public int Team => team;

        public override void Reaction(Message type, params object[] parameters)
        {
            switch (type)
            {
                case Message.HeroChase:
                    SetHero(parameters.Get<int>(0));
                    break;
                case Message.ToBattle:
                    // A client that is already connected ignores further ToBattle messages.
                    if (PhotonNetwork.connected)
                        return;

                    Connect();
                    break;
                case Message.LevelLoaded:
                    bool isInBattleLevel = parameters.Get<bool>(0);

                    // The whole array is passed on, and Join reads the scene name from its first
                    // string.
                    if (isInBattleLevel)
                        Join(parameters);
                    else
                        ExtensionsBase.Reaction(StaticType.UI, Message.RequestPage, Page.Base);
                    break;
                case Message.Disconnect:
                    PhotonNetwork.Disconnect();
                    break;
                case Message.ProfileLoaded:
                    dataString = ExtensionsBase.GetData<DataString>(ReferenceType.Strings, "strings.login");
                    break;
                default:
                    break;
            }
        }

        public override StaticType StaticType => StaticType.Connector;

        public void SetHero(int hero)
        {
            // Clamps into the prefabs range: with 2 prefabs, 5 gives 1.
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

        void Start()
        {
            // Only UI and profile messages are subscribed here.
            ExtensionsBase.AddSubscriber(StaticType.UI, this);
            ExtensionsBase.AddSubscriber(StaticType.ProfileCommon, this);
        }

        /// <summary>
        /// The first string is the scene name. A listed room with a matching "Scene" value is joined,
        /// otherwise "room_" plus the scene is joined or created.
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
            // The first listed room with the same scene wins. Without one, a room named after the
            // scene is shared by all clients on it.
            foreach (var room in PhotonNetwork.GetRoomList())
            {
                if (object.Equals(room.CustomProperties["Scene"], levelProp["Scene"]))
                {
                    PhotonNetwork.JoinOrCreateRoom(room.Name, roomOptions, TypedLobby.Default);
                    exist = true;
                    break;
                }
            }

            if (!exist)
                PhotonNetwork.JoinOrCreateRoom("room_" + levelProp["Scene"], roomOptions, TypedLobby.Default);

        }

        public void Connect()
        {
            int ping = PhotonNetwork.GetPing();
            Debug.Log("Connect()! Ping: " + ping);
            PhotonNetwork.ConnectUsingSettings(version);

            // Fetched here when ProfileLoaded has not yet filled it.
            if (dataString == null)
                dataString = ExtensionsBase.GetData<DataString>(ReferenceType.Strings, "strings.login");

            PhotonNetwork.player.NickName = dataString.Value;
        }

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
            // Picks the scene of the room with the most players. Ties keep the earlier room, and
            // empty rooms never count.
            for (int i = 0; i < rooms.Length; i++)
            {
                if (rooms[i].PlayerCount > counter)
                {
                    bestLevel = (string)rooms[i].CustomProperties["Scene"];
                    counter = rooms[i].PlayerCount;
                }
            }

            if(string.IsNullOrEmpty(bestLevel))
                bestLevel = ExtensionsBase.Instance<ISceneManager>(StaticType.SceneManager).GetRandomMap();

            Event(Message.LoadLevelRequest, bestLevel);
        }

        void OnJoinedRoom()
        {
            Debug.Log("OnJoinedRoom()! Players: " + PhotonNetwork.room.PlayerCount, this);

            int teamZeroPlayers = 0; 
            int teamOnePlayers = 0;

            // Counts only players with a published team; any value other than 0 counts toward team
            // one.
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

            // Ties choose team 0: 1 and 1 gives 0, while 2 and 1 gives 1.
            team = (teamZeroPlayers > teamOnePlayers) ? 1 : 0;

            if (ExtensionsBase.Instance<ISceneManager>(StaticType.SceneManager).InBattle)
                InitialSpawn();
        }

        protected virtual void OnDisconnectedFromPhoton()
        {
            Debug.LogError("OnDisconnectedFromPhoton");
            // Any disconnect returns the UI to the base level.
            ExtensionsBase.Reaction(StaticType.UI, Message.LoadLevelRequest, "lev_base");
        }

        void InitialSpawn()
        {
            if (dataWeapons == null)
                dataWeapons = ExtensionsBase.GetDatas<DataWeapons>(ReferenceType.Weapons);

            Transform t = ExtensionsBase.Instance<IRespawnController>(StaticType.RespawnController).GetPoint(team);

            object[] instObjData = new object[]
            {
                team,
                dataWeapons == null ? "" : dataWeapons.Current.Id
            };

            Hashtable props = new Hashtable();
            props.Add("team", team);
            // Only the team is published, so players who join later can balance teams against it.
            PhotonNetwork.player.SetCustomProperties(props);

            // The hero is owned by this client; the data array carries the team, then the weapon
            // ID.
            GameObject myPlayer = PhotonNetwork.Instantiate("Models/Units/" + playerPrefab, t.position, t.rotation, 0, instObjData);

            // Subscribers receive the hero's transform and controller so they can bind to it.
            Event(Message.Choose, myPlayer.transform, myPlayer.GetComponent<PController>());

            ExtensionsBase.Reaction(StaticType.UI, Message.RequestPage, Page.Battle);
        }

        void OnPhotonRandomJoinFailed()
        {
            Debug.Log("OnPhotonRandomJoinFailed()!");
            CreateRoom();
        }

        void CreateRoom()
        {
            Hashtable levelProp = new Hashtable();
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

            // A random float suffix gives a fresh room name; a repeated name would join that room
            // instead.
            PhotonNetwork.JoinOrCreateRoom("room_" + UnityEngine.Random.Range(0f, 99999f), roomOptions, TypedLobby.Default);
        }

        void OnCreateRoom()
        {
            Debug.Log("OnCreateRoom()!");
        }
    }

}
