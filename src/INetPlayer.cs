using UnityEngine;

namespace CyreLor
{
    /// <summary>
    /// Interface to Net player's information
    /// </summary>
    public interface INetPlayer : ISender
    {
        //Return if it's player
        //Lua: INetPlayer.isMine
        bool IsMine { get; }

        //Returns true if it is the local player, otherwise this method is statically resolved to return false.
        bool IsLocal { get; }

        //!<summary>Player's ID on a server</summary>
        //Lua: INetPlayer.playerID
        int PlayerID { get; }

        //!<summary>Player's team ID on a server</summary>
        //Lua: INetPlayer.teamId
        int TeamID { get; set; }

        //!<summary>Player's weapon</summary>
        //Lua: INetPlayer.weaponId
        int WeaponId { get; }

        //!<summary>Player's nickname</summary>
        //Lua: INetPlayer.nickName
        string NickName { get; }

        //!<summary>Player look point</summary>
        //Lua: INetPlayer.lookPoint
        Vector3 LookPoint { get; }

        //!<summary>Player's transform</summary>
        //Lua: INetPlayer.transform
        Transform Transform { get; }

        //* !<summary>Player's sync</summary>
        ISync Sync { get; }

        //* !<summary>Set stats</summary>
        void SetStats(StatisticParameter parameter, float delta);
    }
}
