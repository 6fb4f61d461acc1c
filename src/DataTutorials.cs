/*
 * A collection of tutorial records, each with its completion flag.
 */
namespace CyreLor
{
    public class DataTutorials : DataCollection<DataTutorial> { }
}
