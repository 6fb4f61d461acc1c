namespace CyreLor.NET
{
    /// <summary>
    /// A Photon connector (StaticType.Connector): connects, joins a room and spawns the local hero.
    /// Its events (Choose, CreateRoom, LoadLevelRequest, JoinRoom, Connected, Disconnected) go to
    /// its subscribers; the scene manager loads the level a LoadLevelRequest names.
    /// </summary>
    public interface IConnector : IStatic
    {
    }
}
