/*
 * Notification system variant that only adds the base OnDestroy behaviour.
 */
namespace CyreLor
{
    using UnityEngine;

    public class AndroidNotificationSystem : NotificationSystem
    {
        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

    }
}
