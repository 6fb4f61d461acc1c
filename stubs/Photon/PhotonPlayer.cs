// Stand-in for Photon PUN's PhotonPlayer: a client in a room (actor id, nickname, custom properties).
using ExitGames.Client.Photon;

public class PhotonPlayer
{
    public PhotonPlayer(bool isLocal, string nickName)
    {
        IsLocal = isLocal;
        NickName = nickName;
    }

    /// <summary>The actor number in the current room, -1 outside a room.</summary>
    public int ID { get; internal set; } = -1;
    public string NickName { get; set; }
    public bool IsLocal { get; }
    public Hashtable CustomProperties { get; } = new Hashtable();

    /// <summary>Merges the given properties; a null value removes its key.</summary>
    public void SetCustomProperties(Hashtable properties)
    {
        foreach (var kv in properties)
        {
            if (kv.Value == null)
                CustomProperties.Remove(kv.Key);
            else
                CustomProperties[kv.Key] = kv.Value;
        }
    }

    public override string ToString() => string.Format("#{0} '{1}'", ID, NickName);
}
