// Stand-in for Photon PUN's option and state types (room options, lobby, causes, event options).
using ExitGames.Client.Photon;

public enum ConnectionState { Disconnected, Connecting, Connected, Disconnecting }

public enum DisconnectCause { ExceptionOnConnect }

public enum ViewSynchronization { ReliableDeltaCompressed }

/// <summary>No value 0: the default (no receivers named) reaches the other clients only.</summary>
public enum ReceiverGroup { All = 1, MasterClient }

public enum EventCaching { DoNotCache, AddToRoomCache }

public class RoomOptions
{
    public bool IsVisible { get; set; } = true;
    public bool IsOpen { get; set; } = true;
    /// <summary>0 means no limit.</summary>
    public byte MaxPlayers { get; set; }
    public Hashtable CustomRoomProperties { get; set; }
    public bool CleanupCacheOnLeave { get; set; }
    /// <summary>The room properties listed in the lobby; the others are seen only inside the room.</summary>
    public string[] CustomRoomPropertiesForLobby { get; set; }
}

public class TypedLobby
{
    public static readonly TypedLobby Default = new TypedLobby();
}

public class RaiseEventOptions
{
    public ReceiverGroup Receivers { get; set; }
    public EventCaching CachingOption { get; set; }
}
