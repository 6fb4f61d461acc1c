/*
 * A collection of merge unit records, each counting bought and owned units.
 */
namespace CyreLor
{
    public class DataUnits : DataCollection<DataUnit> { }
}
