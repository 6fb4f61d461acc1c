/*
 * Contract for a payer: a long dependence value by reference type and id, and typed data
 * collections.
 */
namespace CyreLor
{
    public interface IPayer
    {
        long GetDependence(ReferenceType dependenceReferenceType, string dependenceReferenceId);
        T GetDatas<T>(ReferenceType type) where T : DataCollection;
    }
}
