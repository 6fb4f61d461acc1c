/*
 * Static vibration service taking a duration in milliseconds.
 */
namespace CyreLor
{
    public interface IVibrationSystem : IStatic
    {
        void Vibrate(long milliseconds);
    }
}
