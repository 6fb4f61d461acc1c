// Stand-in for Photon PUN's PhotonNetwork: the local client of the in-process room server (PhotonServer).
// Requests are answered on a later frame through PUN's callbacks, called by name on every live MonoBehaviour.
using System.Collections.Generic;
using System.Linq;
using ExitGames.Client.Photon;
using UnityEngine;

public static class PhotonNetwork
{
    public delegate void EventCallback(byte eventCode, object content, int senderId);

    /// <summary>Raised events reach this client through it.</summary>
    public static EventCallback OnEventCall;

    static bool offline;

    static PhotonNetwork()
    {
        PhotonServer.Reset();
    }
    static readonly Dictionary<int, int> lastViewIds = new Dictionary<int, int>();

    public static PhotonPlayer player { get; private set; } = new PhotonPlayer(true, "");
    public static Room room { get; internal set; }
    public static bool insideLobby { get; internal set; }
    public static ConnectionState connectionState { get; internal set; }

    public static bool connected => offline || connectionState == ConnectionState.Connected;
    public static bool isMasterClient => offline || room != null && room.MasterClientId == player.ID;
    public static PhotonPlayer[] playerList => room == null ? new PhotonPlayer[0] : room.Players.ToArray();

    /// <summary>Offline mode: rooms are made on this client only, and it is their master.</summary>
    public static bool offlineMode
    {
        get { return offline; }
        set
        {
            if (value && connectionState != ConnectionState.Disconnected)
            {
                Debug.LogError("PhotonNetwork: can't start offline mode while connected");
                return;
            }
            if (!value && room != null)
                PhotonServer.Leave(player);
            offline = value;
        }
    }

    internal static void Reset()
    {
        OnEventCall = null;
        offline = false;
        lastViewIds.Clear();
        player = new PhotonPlayer(true, "");
        room = null;
        insideLobby = false;
        connectionState = ConnectionState.Disconnected;
    }

    /// <summary>Milliseconds of the last round trip: a request is answered on the next frame.</summary>
    public static int GetPing() => connected && !offline ? PhotonServer.RoundTrip : 0;

    public static bool ConnectUsingSettings(string gameVersion)
    {
        if (offline || connectionState != ConnectionState.Disconnected)
        {
            Debug.LogWarningFormat("PhotonNetwork: ConnectUsingSettings while {0}", offline ? "offline" : connectionState.ToString());
            return false;
        }
        connectionState = ConnectionState.Connecting;
        PhotonServer.Later(PhotonServer.Connect);
        return true;
    }

    public static void Disconnect()
    {
        if (connectionState == ConnectionState.Disconnected && !offline)
            return;
        connectionState = ConnectionState.Disconnecting;
        PhotonServer.Later(PhotonServer.Disconnect);
    }

    /// <summary>The visible rooms with their lobby properties; empty outside the lobby.</summary>
    public static RoomInfo[] GetRoomList() => insideLobby ? PhotonServer.Rooms.Where(r => r.Options.IsVisible).Select(r => new RoomInfo(r)).ToArray() : new RoomInfo[0];

    public static bool JoinOrCreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby) => Request("JoinOrCreateRoom", () => PhotonServer.Enter(roomName, roomOptions ?? new RoomOptions()));

    public static bool JoinRandomRoom() => Request("JoinRandomRoom", PhotonServer.EnterRandom);

    static bool Request(string name, System.Action answer)
    {
        if (!connected || room != null)
        {
            Debug.LogErrorFormat("PhotonNetwork: {0} needs a connection and no room (connected: {1}, room: {2})", name, connected, room == null ? "none" : room.Name);
            return false;
        }
        PhotonServer.Later(answer);
        return true;
    }

    public static int AllocateViewID() => AllocateViewID(player.ID);

    /// <summary>View ids are the owner's actor number times 1000 plus the owner's counter (0 is the room).</summary>
    static int AllocateViewID(int owner)
    {
        int last;
        lastViewIds.TryGetValue(owner, out last);
        lastViewIds[owner] = ++last;
        return owner * 1000 + last;
    }

    public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, byte group, object[] data) => Spawn(prefabName, position, rotation, data, player);

    /// <summary>Master client only: the object belongs to the room.</summary>
    public static GameObject InstantiateSceneObject(string prefabName, Vector3 position, Quaternion rotation, byte group, object[] data)
    {
        if (isMasterClient)
            return Spawn(prefabName, position, rotation, data, null);
        Debug.LogError("PhotonNetwork: only the master client instantiates scene objects");
        return null;
    }

    /// <summary>A player's object goes on his list in the server, to be destroyed when he leaves the room;
    /// a null owner makes a scene object.</summary>
    static GameObject Spawn(string prefabName, Vector3 position, Quaternion rotation, object[] data, PhotonPlayer owner)
    {
        GameObject prefab = room == null ? null : Resources.Load<GameObject>(prefabName);
        if (prefab == null || prefab.GetComponent<PhotonView>() == null)
        {
            Debug.LogErrorFormat("PhotonNetwork: can't instantiate '{0}' ({1})", prefabName, room == null ? "not in a room" : "no prefab with a PhotonView");
            return null;
        }
        GameObject obj = Object.Instantiate(prefab, position, rotation);
        PhotonView view = obj.GetComponent<PhotonView>();
        view.viewID = AllocateViewID(owner == null ? 0 : owner.ID);
        if (owner != null)
            PhotonServer.Instantiated(owner).Add(obj);
        return obj;
    }

    /// <summary>Sends an event to the room: to others by default, to all or the master client as the options say;
    /// AddToRoomCache keeps it for players who join later.</summary>
    public static bool RaiseEvent(byte eventCode, object eventContent, bool sendReliable, RaiseEventOptions options)
    {
        if (room == null)
        {
            Debug.LogWarningFormat("PhotonNetwork: RaiseEvent {0} outside a room", eventCode);
            return false;
        }
        options = options ?? new RaiseEventOptions();
        Room r = room;
        int sender = player.ID;
        if (options.CachingOption == EventCaching.AddToRoomCache)
            r.Cache.Add(new object[] { eventCode, eventContent, sender });
        if (options.Receivers == ReceiverGroup.All || options.Receivers == ReceiverGroup.MasterClient && isMasterClient)
            PhotonServer.Later(() => { if (room == r) OnEventCall?.Invoke(eventCode, eventContent, sender); });
        return true;
    }
}
