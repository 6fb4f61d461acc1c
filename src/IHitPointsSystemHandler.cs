namespace CyreLor
{
    /// <summary>
    /// Interface to Net player's information
    /// </summary>
    public interface IHitPointsSystemHandler : ISubscriber
    {
        /// <summary>
        /// True only for the locally owned player; the owner id below is the network owner.
        /// </summary>
        bool IsMine { get; }
        int Team { get; }
        //Player Network owner<br/>
        //Lua: IHitPointsSystemHandler.playerID
        int OwnerID { get; }
    }
}
