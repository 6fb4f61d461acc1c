namespace CyreLor
{
    /// <summary>
    /// A splat level; its Order is its number.
    /// </summary>
    public class ReferenceLevelSplat : Reference
    {
    }
}
