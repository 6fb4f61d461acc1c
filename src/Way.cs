namespace CyreLor
{
    /// <summary>
    /// Named by interfaces that nothing in this code base implements or calls; it holds nothing yet.
    /// </summary>
    public class Way
    {
    }
}
