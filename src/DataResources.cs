/*
 * The profile collection whose records are all DataResource amounts.
 */
namespace CyreLor
{
    public class DataResources : DataCollection<DataResource> { }
}
