using System;
using Unity.Notifications.Android;
using UnityEngine;

namespace Assets.Scripts
{
    /// <summary>
    /// Local notifications scheduled on the phone.
    /// </summary>
    public class Notifications
    {
        public const String ChannelId = "default";

        public static Boolean NotificationsAvailableOnPlatform()
        {
            return Application.platform == RuntimePlatform.Android;
        }

        public static void AskNotificationPermission()
        {
            AndroidNotificationCenter.RegisterNotificationChannel(new AndroidNotificationChannel { Id = ChannelId, Name = Localization.GetLocalizedText("#game_name") });
            new PermissionRequest();
        }

        public static void CreateLocalNotification(String title, String text, DateTime fireTime)
        {
            AndroidNotificationCenter.SendNotification(new AndroidNotification { Title = title, Text = text, FireTime = fireTime }, ChannelId);
        }
    }
}
