/*
 * Serialized notification template. Shedule resolves the NotificationsUnity instance as
 * INotifications and schedules this title and text on its channel after the set number of minutes.
 */
namespace CyreLor
{
    using System;
    using UnityEngine;

    [Serializable]
    public class Notification
    {
        [SerializeField] private string title = "";
        [SerializeField] private string text = "";
        [SerializeField] private int  minutes = 1;

        [SerializeField] private string channelId = "";

        public void Shedule()
        {
            StaticType.NotificationsUnity.Instance<INotifications>().Shedule(channelId, title, text, minutes);
        }
    }
}
