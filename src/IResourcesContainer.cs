/*
 * Exposes an array of resources.
 */
namespace CyreLor
{
    public interface IResourcesContainer
    {
        IResource[] Resources { get; }
    }
}
