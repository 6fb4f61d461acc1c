namespace CyreLor
{
    /// <summary>
    /// The game's server (StaticType.Server): cloud profile and leaderboards.
    /// </summary>
    public interface IServer : IStatic
    {
    }
}
