// Stand-in for the mobile notifications package (Unity.Notifications.Android): the phone's notification
// centre. It keeps the registered channels and the scheduled notifications, cancels them, and when one falls
// due (its fire time measured on the device clock, which runs with the engine's frames) delivers it and
// raises OnNotificationReceived.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Unity.Notifications.Android
{
    /// <summary>
    /// Only Default exists here; the package's Importance also has None, Low and High.
    /// </summary>
    public enum Importance { Default }

    public class AndroidNotificationChannel
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public Importance Importance { get; set; }
        public string Description { get; set; }
    }

    public class AndroidNotification
    {
        public string Title { get; set; }
        public string Text { get; set; }
        public DateTime FireTime { get; set; }
        public string LargeIcon { get; set; }
    }

    public class AndroidNotificationIntentData
    {
        public int Id { get; set; }
        public string Channel { get; set; }
        public AndroidNotification Notification { get; set; }
    }

    public static class AndroidNotificationCenter
    {
        public delegate void NotificationReceivedCallback(AndroidNotificationIntentData data);
        public static event NotificationReceivedCallback OnNotificationReceived;

        public static readonly Dictionary<string, AndroidNotificationChannel> Channels = new Dictionary<string, AndroidNotificationChannel>();
        public static readonly List<AndroidNotificationIntentData> Scheduled = new List<AndroidNotificationIntentData>();
        /// <summary>Device time is the wall clock at scheduling plus the engine time run since.</summary>
        private static readonly Dictionary<int, DateTime> deviceTime = new Dictionary<int, DateTime>();
        private static int lastId;

        public static void RegisterNotificationChannel(AndroidNotificationChannel channel)
        {
            Channels[channel.Id] = channel;
            Debug.LogFormat("Notifications: channel '{0}' registered", channel.Id);
        }

        public static int SendNotification(AndroidNotification notification, string channelId)
        {
            if (!Channels.ContainsKey(channelId)) throw new ArgumentException("Unknown notification channel " + channelId);
            var data = new AndroidNotificationIntentData { Id = ++lastId, Channel = channelId, Notification = notification };
            Scheduled.Add(data);
            deviceTime[data.Id] = DateTime.Now;
            EngineHost.Tick -= OnTick;
            EngineHost.Tick += OnTick;
            Debug.LogFormat("Notifications: '{0}' scheduled on '{1}' at {2:yyyy-MM-dd HH:mm:ss}", notification.Title, channelId, notification.FireTime);
            return data.Id;
        }
        public static void CancelNotification(int id)
        {
            Scheduled.RemoveAll(n => n.Id == id);
            deviceTime.Remove(id);
        }
        public static void CancelAllScheduledNotifications()
        {
            Scheduled.Clear();
            deviceTime.Clear();
        }

        private static void OnTick(float deltaTime)
        {
            foreach (var data in Scheduled.ToList())
            {
                deviceTime[data.Id] = deviceTime[data.Id].AddSeconds(deltaTime);
                if (deviceTime[data.Id] < data.Notification.FireTime) continue;
                CancelNotification(data.Id);
                Debug.LogFormat("Notifications: '{0}' delivered: {1}", data.Notification.Title, data.Notification.Text);
                OnNotificationReceived?.Invoke(data);
            }
        }
    }
}
