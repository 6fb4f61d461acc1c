/*
 * Base notification logic whose every member is an empty virtual method. It works as a do-nothing
 * implementation that platform classes override selectively.
 */
using UnityEngine;

namespace CyreLor.NOTIFICATIONS
{
    public class NotificationLogic : INotificationLogic
    {
        public virtual void Start()
        {
        }

        public virtual void Destroy()
        {
        }

        public virtual void Shedule(string channelId, string title, string text, int minutes)
        {
        }

        public virtual void UnShedule(int notificationId)
        {
        }

        public virtual void UnShedule()
        {
        }
    }
}
