/*
 * Resource identified by an integer id and a path string.
 */
namespace CyreLor
{
    public interface IResource
    {
        int ID { get; }
        string Path { get; }
    }
}
