// Stand-in for Unity's Mobile Notifications (Unity.Notifications.Android), the phone's notification
// centre: only the members that the game calls. It records each permission asked and each
// notification scheduled, and logs them, as there is no phone to show them.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Unity.Notifications.Android
{
    public class AndroidNotificationChannel
    {
        public String Id;
        public String Name;
    }

    public struct AndroidNotification
    {
        public String Title;
        public String Text;
        public DateTime FireTime;
    }

    /// <summary>
    /// Asks the user to allow notifications, as made.
    /// </summary>
    public class PermissionRequest
    {
        public PermissionRequest()
        {
            AndroidNotificationCenter.PermissionRequests++;
            Debug.Log("Notification permission requested");
        }
    }

    public static class AndroidNotificationCenter
    {
        /// <summary>
        /// The stand-in's records: permission requests made and notifications scheduled.
        /// </summary>
        public static Int32 PermissionRequests = 0;
        public static readonly List<AndroidNotification> ScheduledNotifications = new List<AndroidNotification>();

        private static readonly HashSet<String> _channels = new HashSet<String>();

        public static void RegisterNotificationChannel(AndroidNotificationChannel channel)
        {
            _channels.Add(channel.Id);
        }

        /// <summary>
        /// Schedules the notification and returns its id; a channel never registered drops it (-1), as
        /// Android does.
        /// </summary>
        public static Int32 SendNotification(AndroidNotification notification, String channelId)
        {
            if (!_channels.Contains(channelId))
            {
                return -1;
            }

            ScheduledNotifications.Add(notification);
            Debug.Log("Notification scheduled for " + notification.FireTime + ": " + notification.Title + " — " + notification.Text);
            return ScheduledNotifications.Count;
        }
    }
}
