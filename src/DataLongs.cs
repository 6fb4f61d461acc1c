/*
 * The profile collection whose records are all DataLong numbers.
 */
namespace CyreLor
{
    public class DataLongs : DataCollection<DataLong> { }
}
