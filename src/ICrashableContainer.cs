/*
 * Static service contract that collects the crashable scene objects added to it.
 */
namespace CyreLor
{
    public interface ICrashableContainer : IStatic
    {
        void AddCrashableObject(ICrashable obj);
    }
}
