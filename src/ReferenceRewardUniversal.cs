namespace CyreLor
{
    /// <summary>
    /// A reward of any resource, shown by its icon and texts.
    /// </summary>
    public class ReferenceRewardUniversal : ReferencePriceResource
    {
    }
}
