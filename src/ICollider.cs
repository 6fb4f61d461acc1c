/*
 * An empty interface that declares no members of its own.
 */
namespace CyreLor
{
    public interface ICollider
    {
    }
}
