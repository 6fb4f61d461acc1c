namespace CyreLor
{
    /// <summary>
    /// Named by ITeamManager, which nothing in this code base implements or calls; it holds nothing yet.
    /// </summary>
    public class Player
    {
    }
}
