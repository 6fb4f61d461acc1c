// Stand-in for Photon PUN's RoomInfo (a lobby listing) and Room (the room a client is in, held by the in-process server).
using System.Collections.Generic;
using System.Linq;
using ExitGames.Client.Photon;

public class RoomInfo
{
    int playerCount;

    public string Name { get; protected set; }
    public virtual int PlayerCount => playerCount;
    public Hashtable CustomProperties { get; protected set; } = new Hashtable();

    protected RoomInfo() { }

    internal RoomInfo(Room room)
    {
        Name = room.Name;
        playerCount = room.PlayerCount;
        foreach (var key in room.Options.CustomRoomPropertiesForLobby ?? new string[0])
            if (room.CustomProperties.ContainsKey(key))
                CustomProperties[key] = room.CustomProperties[key];
    }
}

public class Room : RoomInfo
{
    int nextActor = 1;

    internal readonly RoomOptions Options;
    internal readonly List<PhotonPlayer> Players = new List<PhotonPlayer>();
    internal readonly List<object[]> Cache = new List<object[]>();
    internal int MasterClientId;

    internal Room(string name, RoomOptions options)
    {
        Name = name;
        Options = options;
        if (options.CustomRoomProperties != null)
            foreach (var kv in options.CustomRoomProperties)
                CustomProperties[kv.Key] = kv.Value;
    }

    public override int PlayerCount => Players.Count;

    internal bool Full => Options.MaxPlayers > 0 && Players.Count >= Options.MaxPlayers;

    /// <summary>Gives the player the next actor number; the first one in becomes the master client.</summary>
    internal void Add(PhotonPlayer player)
    {
        player.ID = nextActor++;
        Players.Add(player);
        if (MasterClientId == 0)
            MasterClientId = player.ID;
    }

    /// <summary>Removes the player; when the master client leaves, the lowest actor number left takes over.</summary>
    internal void Remove(PhotonPlayer player)
    {
        Players.Remove(player);
        if (!Players.Any(p => p.ID == MasterClientId))
            MasterClientId = Players.Select(p => p.ID).DefaultIfEmpty(0).Min();
    }
}
