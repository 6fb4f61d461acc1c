/*
 * Static service contract that keeps the cameras added to and removed from it.
 */
namespace CyreLor
{
    public interface ICameraSwitcher : IStatic
    {
        void AddCamera(ICamera camera);
        void RemoveCamera(ICamera camera);
    }
}
