/*
 * iOS variant that overrides nothing, so every notification call does nothing.
 */
namespace CyreLor.NOTIFICATIONS
{
    public class iOSNotificationLogic : NotificationLogic
    {
        public iOSNotificationLogic()
        {
        }
    }
}
