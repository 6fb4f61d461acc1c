namespace CyreLor
{
    /// <summary>
    /// Named by IHitPointsContainer, which nothing in this code base implements or calls; it holds nothing yet.
    /// </summary>
    public class HitPointsSystem
    {
    }
}
