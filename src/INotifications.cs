/*
 * Static notification service: Shedule takes channel, title, text and a minutes value; UnShedule
 * takes no arguments.
 */
namespace CyreLor
{
    public interface INotifications : IStatic
    {
        void Shedule(string channelId, string title, string text, int minutes);
        void UnShedule();
    }
}
