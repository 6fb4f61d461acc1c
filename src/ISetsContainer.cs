/*
 * Static container exposing the array of cloak sets.
 */
namespace CyreLor
{
    public interface ISetsContainer : IStatic
    {
        ICloakSet[] Sets { get; }
    }
}
