// Stands in for the LocalNotifications plug-in (LocalNotifications.Plugin, .Android, .Android.Models):
// no notification is shown here. A notification is scheduled for its time, at which Android's part
// is done: the app's alarm handler receives it, is asked for its Android data and told it was
// notified. A later notification with the same id takes the place of a pending one.
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading;
using Android.App;
using Android.Content;
using LocalNotifications.Plugin.Android.Models;

namespace LocalNotifications.Plugin
{
    public class LocalNotification
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Text { get; set; }
        public DateTime NotifyTime { get; set; }
    }

    public interface ILocalNotifier
    {
        void Notify(LocalNotification notification);
    }
}

namespace LocalNotifications.Plugin.Android.Models
{
    public class AndroidNotificationData
    {
        public string ChannelGroupId { get; set; }
        public string ChannelGroupName { get; set; }
        public string ChannelId { get; set; }
        public string ChannelName { get; set; }
        public int IconResourceId { get; set; }
    }
}

namespace LocalNotifications.Plugin.Android
{
    public class LocalNotifierImplementation : ILocalNotifier
    {
        readonly Type alarmHandlerType;
        readonly Dictionary<int, Timer> pending = new Dictionary<int, Timer>();

        public LocalNotifierImplementation(Type alarmHandlerType)
        {
            this.alarmHandlerType = alarmHandlerType;
        }

        public void Notify(LocalNotification notification)
        {
            var intent = new Intent(global::Android.App.Application.Context, alarmHandlerType)
                .PutExtra(BaseScheduledAlarmHandler.NotificationKey, JsonSerializer.Serialize(notification));
            var delay = notification.NotifyTime - DateTime.Now;
            lock (pending)
            {
                if (pending.TryGetValue(notification.Id, out var earlier))
                    earlier.Dispose();
                Timer timer = null;
                timer = new Timer(_ =>
                {
                    lock (pending)
                    {
                        if (!pending.TryGetValue(notification.Id, out var current) || current != timer)
                            return;
                        pending.Remove(notification.Id);
                    }
                    timer.Dispose();
                    // The handler is created with Activator, and OnReceive runs on a thread-pool
                    // thread. Android would create the receiver itself and call OnReceive on the
                    // main thread.
                    var handler = (BaseScheduledAlarmHandler)Activator.CreateInstance(alarmHandlerType);
                    handler.OnReceive(global::Android.App.Application.Context, intent);
                });
                pending[notification.Id] = timer;
                timer.Change(delay > TimeSpan.Zero ? delay : TimeSpan.Zero, Timeout.InfiniteTimeSpan);
            }
        }
    }

    /// <summary>Receives the alarm of a scheduled notification.</summary>
    public abstract class BaseScheduledAlarmHandler : BroadcastReceiver
    {
        internal const string NotificationKey = "LocalNotification";

        public override void OnReceive(Context context, Intent intent)
        {
            var notification = JsonSerializer.Deserialize<LocalNotification>(intent.GetStringExtra(NotificationKey));
            OnNotified(context, notification, GetAndroidNotificationData(notification));
        }

        protected abstract AndroidNotificationData GetAndroidNotificationData(LocalNotification notification);

        protected virtual void OnNotified(Context context, LocalNotification notification, AndroidNotificationData extraNotificationData)
        {
        }
    }
}
