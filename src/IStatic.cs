/*
 * Base for static services: a sender and subscriber with emptiness, type, and instance save and
 * delete.
 */
namespace CyreLor
{
    public interface IStatic : ISender, ISubscriber
    {
        bool IsEmpty { get; }
        StaticType StaticType { get; }
        void SaveInstance();
        void DeleteInstance();
    }
}
