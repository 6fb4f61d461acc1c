/*
 * Static store returning typed reference collections by reference type.
 */
namespace CyreLor
{
    public interface IReferencesContainer : IStatic
    {
        T GetRefs<T>(ReferenceType type) where T : ReferenceCollection;
    }
}
