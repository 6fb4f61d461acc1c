/*
 * Schedules local notifications through a platform logic chosen in Awake. On iPhone and Android it
 * starts the logic, cancels previously scheduled notifications and then schedules
 * startNotifications, all in Start. Titles and texts are translated before they are passed on.
 */
namespace CyreLor
{
    using UnityEngine;
    using CyreLor.NOTIFICATIONS;

    public class NotificationSystem : StaticBehaviour, INotifications
    {
        public override StaticType StaticType => StaticType.NotificationsUnity;

        [SerializeField] private Notification[] startNotifications;
        private INotificationLogic logic;


        protected override void Awake()
        {
            base.Awake();
            // Any other platform leaves logic null, and every later call then does nothing.
            switch (Application.platform)
            {
                case RuntimePlatform.IPhonePlayer:
                    {
                        logic = new iOSNotificationLogic();
                    }
                    break;
                case RuntimePlatform.Android:
                    {
                        logic = new AndroidNotificationLogic();
                    }
                    break;
            }
        }
        void Start()
        {
            if(logic != null)
            {
                logic.Start();
                // Clearing comes before the start notifications are scheduled, so they don't pile
                // up from earlier runs.
                logic.UnShedule();
            }

            foreach(var notification in startNotifications)
            {
                // Each one goes through the NotificationsUnity instance, so this relies on that
                // instance resolving to a scheduler.
                notification.Shedule();
            }
        }
        public void UnShedule()
        {
            if(logic != null)
            {
                logic.UnShedule();
            }
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
            if(logic != null)
            {
                logic.Destroy();
            }
        }
        public void Shedule(string channelId, string title, string text, int minutes)
        {
            if(logic != null)
            {
                // Translation is applied here, so callers pass untranslated keys.
                logic.Shedule(channelId, title.Translate(), text.Translate(), minutes);
            }
        }
    }
}
