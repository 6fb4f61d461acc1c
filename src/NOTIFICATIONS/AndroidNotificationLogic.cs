/*
 * Android notification logic. Start hooks the platform's received-notification event and Destroy
 * unhooks it, so the two calls must be paired. Scheduling registers one channel per ID on first
 * use and queues a notification after a delay in minutes. Both scheduling and receipt are reported
 * as "notification" analytics events carrying the channel ID and a status.
 */
using System.Collections.Generic;
using Unity.Notifications.Android;
using UnityEngine;
using static Unity.Notifications.Android.AndroidNotificationCenter;

namespace CyreLor.NOTIFICATIONS
{
    public class AndroidNotificationLogic : NotificationLogic
    {
        /// <summary>
        /// Channels already registered by this instance, keyed by ID, so each ID is registered only
        /// once.
        /// </summary>
        private Dictionary<string, AndroidNotificationChannel> channels = new Dictionary<string, AndroidNotificationChannel>();

        public override void Start()
        {
            base.Start();
            OnNotificationReceived += OnReceiveNotification;
        }

        public override void Destroy()
        {
            base.Destroy();
            OnNotificationReceived -= OnReceiveNotification;
        }

        public override void Shedule(string channelId, string title, string text, int minutes)
        {
            if(!channels.ContainsKey(channelId))
            {
                AndroidNotificationChannel channel = new AndroidNotificationChannel()
                {
                    Id          = channelId,
                    Name        = "Channel " + channelId,
                    Importance  = Importance.Default,
                    Description = "Generic notifications",
                };

                RegisterNotificationChannel(channel);
                channels[channelId] = channel;
            }

            // Fire time is local now plus minutes: 30 fires half an hour after the call, and 0
            // gives the current time.
            var notification = new AndroidNotification()
            {
                Title     = title,
                Text      = text,
                FireTime  = System.DateTime.Now.AddMinutes(minutes),
                LargeIcon = "icon_common"
            };

            SendNotification(notification, channelId);

            {
                Dictionary<string, object> data = new Dictionary<string, object>();
                data["id"]     = channelId;
                data["status"] = "shedule";
                StaticType.Analitycs.Instance<IAnalitycs>().SendEvent("notification", data);
            }
        }

        public override void UnShedule(int notificationId)
        {
            CancelNotification(notificationId);
        }

        public override void UnShedule()
        {
            CancelAllScheduledNotifications();
        }

        /// <summary>
        /// Receipt is reported under the channel the notification came through.
        /// </summary>
        private void OnReceiveNotification(AndroidNotificationIntentData data)
        {
            {
                Dictionary<string, object> dict = new Dictionary<string, object>();
                dict["id"]     = data.Channel;
                dict["status"] = "receive";
                StaticType.Analitycs.Instance<IAnalitycs>().SendEvent("notification", dict);
            }            
        }
    }
}
