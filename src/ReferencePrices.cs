namespace CyreLor
{
    /// <summary>
    /// A list of prices (or rewards) of resources.
    /// </summary>
    public class ReferencePrices : ReferenceCollection<ReferencePriceResource>
    {
    }
}
