/*
 * Runs a lobby-style match for many players. After Connect, a random room is joined, or a new one
 * with a random map is made, and each joiner takes its team from its player ID. The master client
 * counts humans plus bots and, once enough are present, broadcasts a one-second countdown followed
 * by StartBattle through the net events dispatcher. StartBattle makes a client load the room's
 * map. On LevelLoaded the client announces its spawn as a PlayerInstatiated event, and received
 * announcements wait as InstantiationData in a queue until the level is loaded, then become units.
 * Subscribers to this object receive the room, connection and level messages it raises.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ExitGames.Client.Photon;
using Hashtable = ExitGames.Client.Photon.Hashtable;

namespace CyreLor.NET
{
    /// <summary>
    /// Spawn parameters from one PlayerInstatiated event, held until the battle level exists.
    /// </summary>
    public class InstantiationData
    {
        int prefabId;
        int photonPlayerId;
        int photonViewId;

        bool ai;
        Vector3 position;
        Quaternion rotation;

        public void Spawn()
        {
            // The unit counts as local when its player ID matches this client's ID.
            GameObject obj = ExtensionsBase.Instance<IUnitsLoader>(StaticType.UnitsLoader).Create(prefabId, photonPlayerId == PhotonNetwork.player.ID, ai);
            PhotonView photonView = obj.GetOrAdd<PhotonView>();
            // The view ID comes from the announcing client's AllocateViewID, so every client gives
            // the same unit the same ID and network updates can find it.
            photonView.viewID = photonViewId;

            Debug.LogError("SpawnRPC", obj);

            obj.transform.position = position;
            obj.transform.rotation = rotation;
            // Every unit is scaled to 0.6, whatever data was received.
            obj.transform.localScale = Vector3.one * 0.6f;

            photonView.transform.SetParent(obj.transform, false);

            Sync sync = obj.GetOrAdd<Sync>();

            // Ownership goes to the announcing player, so on other clients this view is remote.
            photonView.TransferOwnership(photonPlayerId);

            // Sync is the only observed component, and it is sent reliably with delta compression.
            photonView.ObservedComponents = new System.Collections.Generic.List<Component>() { sync };
            photonView.synchronization = ViewSynchronization.ReliableDeltaCompressed;

            Debug.LogErrorFormat("Instantiated: ai: {0}, pfb: {1}, pId: {2}, vId: {3}, p: {4}, r: {5}", ai, prefabId, photonPlayerId, photonViewId, position, rotation);

        }

        public InstantiationData(Vector3 position, Quaternion rotation, int photonViewId, int prefabId, int photonPlayerId, bool ai)
        {
            this.prefabId = prefabId;
            this.photonPlayerId = photonPlayerId;
            this.photonViewId = photonViewId;

            this.position = position;
            this.rotation = rotation;
            this.ai = ai;
           
            Debug.LogErrorFormat("InstantiationData: ai: {0}, pfb: {1}, pId: {2}, vId: {3}, p: {4}, r: {5}", ai, prefabId, photonPlayerId, photonViewId, position, rotation);

        }
    }

    public class ConnectorDynamic : MonoBehaviour, IConnector
    {
        [SerializeField] string login = "Player";

        [SerializeField] string version = "0.0";
        [SerializeField] byte players = 20;
        /// <summary>
        /// The number of humans plus bots needed before the master starts the countdown.
        /// </summary>
        [SerializeField] byte playersForStartBattle = 2;
        /// <summary>
        /// Length of the countdown in seconds.
        /// </summary>
        [SerializeField] int prepareTime = 15;

        /// <summary>
        /// Set to PhotonNetwork.player.ID + 1 after joining, so each human gets a team of its own.
        /// </summary>
        int team;

        /// <summary>
        /// Set once the battle level has loaded. Until then, received spawns wait in the queue.
        /// </summary>
        bool inBattle;

        List<ISubscriber> subscribers = new List<ISubscriber>();

        /// <summary>
        /// Holds the countdown once it has started. It is never cleared, so this object runs at
        /// most one countdown.
        /// </summary>
        Coroutine prepareToStartCoroutine = null;

        List<InstantiationData> queue;

        public void Init()
        {
        }

        public bool Ready => PhotonNetwork.room.PlayerCount >= 2;

        public bool IsMaster => PhotonNetwork.isMasterClient;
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

        public bool Master => PhotonNetwork.isMasterClient;

        public int Team => team;

        List<InstantiationData> Queue
        {
            get
            {
                if(queue == null)
                {
                    queue = new List<InstantiationData>();
                }
                return queue;
            }
        }

        /// <summary>
        /// Reading adds the prefix, and writing renames the GameObject. For example, setting "Net"
        /// reads back as "[Connector] Net".
        /// </summary>
        public string Description { get => "[Connector] "+name; set => this.name = value; }

        public List<ISubscriber> Subscribers
        {
            get
            {
                if (subscribers == null)
                {
                    subscribers = new List<ISubscriber>();
                }

                return subscribers;
            }
        }

        public void AddSubscriber(ISubscriber subscriber)
        {
            // A subscriber already in the list is ignored, so Event reaches each one only once.
            if (subscribers.Contains(subscriber))
                return;

            subscribers.Add(subscriber);
        }

        public void RemoveSubscriber(ISubscriber subscriber)
        {
            subscribers.Remove(subscriber);
        }

        public void Event(Message type, params object[] parameters)
        {
            // Subscribers are called in the order they were added.
            for (int i = 0; i < subscribers.Count; i++)
            {
                subscribers[i].Reaction(type, parameters);
            }
        }

        public void Reaction(Message type, params object[] parameters)
        {

            switch (type)
            {
                case Message.NetMessageReceive:
                    // The first NetEvent value selects the kind of network message.
                    NetEvent netEvent = parameters.Get<NetEvent>(0);
                    switch (netEvent)
                    {
                        case NetEvent.PlayerInstatiated:

                            // Values are read by type in the order InitialSpawn raises them, so
                            // the three ints are the view ID, prefab ID and player ID.
                            AddToQueue(
                                parameters.Get<Vector3>(0),
                                parameters.Get<Quaternion>(0),
                                parameters.Get<int>(0),
                                parameters.Get<int>(1),
                                parameters.Get<int>(2),
                                parameters.Get<bool>(0));

                            // Before the level loads, the spawn only waits in the queue;
                            // LevelLoaded builds it later.
                            if (inBattle)
                                SpawnQueue();

                            break;
                        case NetEvent.StartBattle:

                            OnStartBattle();

                            break;
                    }
                    break;
                case Message.HeroChase:
                    SetHero(parameters.Get<int>(0));
                    break;
                case Message.LevelLoaded:
                    bool loaded = parameters.Get<bool>(0);
                    // The order matters here. inBattle is set first so later arrivals spawn at
                    // once, then this client announces its own spawn, and then everything queued
                    // so far is built.
                    if (loaded)
                    {
                        inBattle = true;
                        InitialSpawn(false, 0, "");
                        SpawnQueue();
                    }
                    break;
                case Message.ToMatchMaker:
                    Debug.LogError("ToMatchMaker");
                    // Connects only when not already connected, so a repeated request does
                    // nothing.
                    if (PhotonNetwork.connected)
                        return;

                    Connect();
                    break;
                default:
                    break;
            }
        }

        public bool IsEmpty => false;
        public StaticType StaticType => StaticType.Connector;

        public void SaveInstance()
        {
            StaticContainer.Set(StaticType, this);
        }

        public void DeleteInstance()
        {
            StaticContainer.Set(StaticType, null);
        }

        void Awake()
        {
            // Survives scene loads, so the connection and the spawn queue persist across the level
            // change that StartBattle triggers. Registration lets others find this object as the
            // Connector.
            DontDestroyOnLoad(this);
            SaveInstance();
        }

        private void OnDestroy()
        {
            // Undoes the subscriptions made in Start and clears the StaticContainer slot.
            ExtensionsBase.RemoveSubscriber(StaticType.UI, this);
            ExtensionsBase.RemoveSubscriber(StaticType.NetEventsDispatcher, this);
            DeleteInstance();
        }

        public GameObject SpawnWithTeam(bool ai, string weaponId)
        {
            // Returns null; units are created from PlayerInstatiated events instead.
            return null;
        }

        public void SetHero(int hero)
        {
            
        }

        public string GetRandomPrefab()
        {
            return "";
        }

        void Start()
        {
            ExtensionsBase.AddSubscriber(StaticType.UI, this);
            ExtensionsBase.AddSubscriber(StaticType.NetEventsDispatcher, this);

            // The profile login becomes the Photon nickname in Connect.
            login = ExtensionsBase.Instance<IProfile>(StaticType.Profile).Login;
        }

        public void Connect()
        {
            int ping = PhotonNetwork.GetPing();
            Debug.Log("Connect()! Ping: " + ping);
            PhotonNetwork.ConnectUsingSettings(version);

            PhotonNetwork.player.NickName = login;
        }

        void OnConnectionFail(DisconnectCause cause)
        {
            Debug.Log(cause);
            Offline();
        }

        void Offline()
        {
            Debug.Log("Offline mode");
            PhotonNetwork.offlineMode = true;
            CreateRoom();
        }

        void OnJoinedLobby()
        {
            Debug.Log("OnJoinedLobby()!");

            var rooms = PhotonNetwork.GetRoomList();

            string bestLevel = "";

            int counter = 0;
            for (int i = 0; i < rooms.Length; i++)
            {
                if (rooms[i].PlayerCount > counter)
                {
                    bestLevel = (string)rooms[i].CustomProperties["Scene"];
                    counter = rooms[i].PlayerCount;
                }
            }

            if (string.IsNullOrEmpty(bestLevel))
                bestLevel = ExtensionsBase.Instance<ISceneManager>(StaticType.SceneManager).GetRandomMap();

            // Joins any open room. When none is available, Photon calls OnPhotonRandomJoinFailed,
            // which creates one.
            PhotonNetwork.JoinRandomRoom();
        }

        void OnJoinedRoom()
        {
            Event(Message.JoinRoom);
            ExtensionsBase.Reaction(StaticType.UI, Message.JoinRoom);

            Debug.Log("OnJoinedRoom()! Players: " + PhotonNetwork.room.PlayerCount, this);

            // For example, player ID 1 gets team 2 and ID 2 gets team 3, so no two humans share a
            // team.
            team = PhotonNetwork.player.ID + 1;
        }

        private void OnPhotonPlayerDisconnected(PhotonPlayer otherPlayer)
        {
            Debug.LogErrorFormat("PhotonPlayerConnected: {0}", otherPlayer.NickName);
            Event(Message.Disconnected, otherPlayer.NickName, otherPlayer.ID);
        }

        private void OnPhotonPlayerConnected(PhotonPlayer newPlayer)
        {
            Debug.LogErrorFormat("PhotonPlayerConnected: {0}", newPlayer.NickName);
            // The master removes one bot for each arriving human, so the human takes a bot's
            // place.
            if (PhotonNetwork.isMasterClient)
                ExtensionsBase.Instance<IAIDispacther>(StaticType.AIDispatcher).RemoveBot();

            Event(Message.Connected, newPlayer.NickName, newPlayer.ID);

            // Each arrival may complete the headcount needed to start.
            CheckOnStart();
        }

        public void CheckOnStart()
        {
            if (!PhotonNetwork.isMasterClient)
                return;

            // Only the first check that finds enough players starts the countdown. For example,
            // with playersForStartBattle at 2, one bot plus the joining human is enough.
            if(prepareToStartCoroutine == null && PlayersCount >= playersForStartBattle)
                prepareToStartCoroutine = StartCoroutine(PrepareToStartBattleRoutine());
        }

        private IEnumerator PrepareToStartBattleRoutine()
        {
            int time = prepareTime;

            // For example, with prepareTime at 15, the events carry 15 down to 1, one per second,
            // while the log shows 14 down to 0. StartBattle follows after the last wait, about 15
            // seconds in.
            while (time > 0)
            {
                ExtensionsBase.Instance<INetEventsDispatcher>(StaticType.NetEventsDispatcher).RaiseEvent(NetEvent.PrepareToStartBattle, time);
                Debug.LogWarningFormat("Time to start: {0}", --time);
                yield return new WaitForSeconds(1f);
            }

            InitialStartBattle();
        }

        private void InitialStartBattle()
        {
            ExtensionsBase.Instance<INetEventsDispatcher>(StaticType.NetEventsDispatcher).RaiseEvent(NetEvent.StartBattle);
        }

        public GameObject InitialSpawn(bool ai, int team, string weaponId)
        {
            GameObject obj = ExtensionsBase.Instance<IUnitsLoader>(StaticType.UnitsLoader).GetRandomSpawn();

            // This client allocates the view ID and sends it with the spawn, so all clients use it
            // for the same unit.
            int viewID = PhotonNetwork.AllocateViewID();

            Debug.LogWarningFormat("AllocatedId: {0}", viewID);

            // Announces a spawn at a random spawn point with prefab ID 0 and this client's player
            // ID. The unit itself is built from the PlayerInstatiated event in Reaction.
            ExtensionsBase.Instance<INetEventsDispatcher>(StaticType.NetEventsDispatcher).RaiseEvent(NetEvent.PlayerInstatiated, obj.transform.position, obj.transform.rotation, viewID, 0, PhotonNetwork.player.ID, ai);

            return null;
        }

        void SpawnQueue()
        {
            for (int i = 0; i < Queue.Count; i++)
            {
                Queue[i].Spawn();
            }
            // The queue is cleared after everything is spawned, so no announcement is built twice.
            Queue.Clear();
        }

        void OnStartBattle()
        {
            // Every client loads the map that CreateRoom stored under the "map" key.
            string lvl = (string)PhotonNetwork.room.CustomProperties["map"];
            Event(Message.LoadLevelRequest, lvl);
        }

        void AddToQueue(Vector3 position, Quaternion rotation, int photonViewId, int prefabId, int photonPlayerId, bool ai)
        {
            Queue.Add(new InstantiationData(position, rotation, photonViewId, prefabId, photonPlayerId, ai));
        }

        void SpawnRPC(Vector3 position, Quaternion rotation, int photonViewId, int prefabId, int photonPlayerId)
        {

        }

        void OnPhotonRandomJoinFailed()
        {
            Debug.Log("OnPhotonRandomJoinFailed()!");
            CreateRoom();
        }

        void CreateRoom()
        {
            Hashtable levelProp = new Hashtable();
            // "map" is listed for the lobby so that room listings show it.
            string[] levelProperty = { "map" };
            string bestLevel = ExtensionsBase.Instance<ISceneManager>(StaticType.SceneManager).GetRandomMap();

            levelProp["map"] = bestLevel;

            RoomOptions roomOptions = new RoomOptions()
            {
                IsVisible = true,
                MaxPlayers = players,
                CustomRoomProperties = levelProp,
                CleanupCacheOnLeave = true,
                CustomRoomPropertiesForLobby = levelProperty
            };

            // The room name is "room_" plus a random float, so separate CreateRoom calls usually
            // get separate rooms.
            PhotonNetwork.JoinOrCreateRoom("room_"+Random.Range(0f, 99999f), roomOptions, TypedLobby.Default);
        }
    }

}
