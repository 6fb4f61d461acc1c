namespace CyreLor
{
    /// <summary>
    /// Interface to player's sync
    /// </summary>
    public interface ISync : ISender, ISubscriber
    {
        //Is local player
        //Lua: ISync.isLocal
        bool IsLocal { get; }

        //!<summary>Returns true if the current player is already mounted in the game</summary>
        //Lua: ISync.isMine
        bool IsMine { get; }

        //!<summary>Game's ID on the server</summary>
        //Lua: ISync.playerID
        int ViewID { get; }

        //!<summary>NickName of the player in the game</summary>
        //Lua: ISync.nickName
        string NickName { get; }

        //!<summary>Player's team in the game</summary>
        //Lua: ISync.team
        int Team { get; }
    }
}
