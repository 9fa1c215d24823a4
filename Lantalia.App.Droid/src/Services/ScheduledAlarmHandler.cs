/*
 * Receives scheduled local-notification alarms and handles only the capture-recording
 * notification. It supplies the Android channel and icon settings for that notification and, when
 * it fires, stops the camera capture service through the application singleton. Any other
 * notification ID makes both overrides throw NotSupportedException.
 */
using System;
using Android.Content;
using LocalNotifications.Plugin;
using LocalNotifications.Plugin.Android;
using LocalNotifications.Plugin.Android.Models;
using Lantalia.App.Config;
using Lantalia.App.Core.Resources.LocalStrings;

namespace Lantalia.App.Droid.Services
{
    /// <summary>
    /// Not exported, so only broadcasts from within this app reach it.
    /// </summary>
    [BroadcastReceiver(Enabled = true, Exported = false)]
    public class ScheduledAlarmHandler : BaseScheduledAlarmHandler
    {
        /// <summary>
        /// Both overrides compare against this ID, and a notification with any other ID is
        /// rejected.
        /// </summary>
        private const int CaptureRecordingNotificationId = 2;

        /// <summary>
        /// Android instantiates broadcast receivers through a public parameterless constructor.
        /// </summary>
        public ScheduledAlarmHandler()
        {
        }

        protected override AndroidNotificationData GetAndroidNotificationData(LocalNotification notification)
        {
            if (notification.Id == CaptureRecordingNotificationId)
            {
                return GetCaptureRecordingNotificationData();
            }


            throw new NotSupportedException(string.Format("Unknown notification ID {0}",
                notification.Id));
        }

        protected override void OnNotified(Context context, LocalNotification notification,
            AndroidNotificationData extraNotificationData)
        {
            if (notification.Id == CaptureRecordingNotificationId)
            {
                var app = LantaliaApplication.GetInstance();
                app.StopCameraCaptureService();
                return;
            }

            throw new NotSupportedException(string.Format("Unknown notification ID {0}",
                notification.Id));
        }

        private AndroidNotificationData GetCaptureRecordingNotificationData()
        {
            // Groups the notification under the security channel group and the camera-capture
            // channel, with localized names and a fallback icon.
            var droidNotification = new AndroidNotificationData
            {
                ChannelGroupId = AppConstants.GetId(AppConstants.DroidNotificationChannelGroup.Security),
                ChannelGroupName = LocalStrings.AndroidNotificationGroupNameSecurity,
                ChannelId = AppConstants
                    .GetId(AppConstants.DroidNotificationChannel.CameraCaptureService),
                ChannelName = LocalStrings.AndroidNotificationChannelNameCameraCapture,
                IconResourceId = Resource.Drawable.fallback_notification_icon
            };

            return droidNotification;
        }
    }
}
