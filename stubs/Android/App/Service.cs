// Stands in for Android.App's Service, notifications and the environment hooks of Mono.Android:
// Android's part is done here (a started service is created once and handed each intent;
// notifications, channels and groups are kept by the notification manager; nothing is shown).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
    public enum Result
    {
        Canceled = 0,
        FirstUser = 1,
        Ok = -1
    }

    public enum TrimMemory
    {
        Complete = 80,
        Moderate = 60,
        Background = 40,
        UiHidden = 20,
        RunningCritical = 15,
        RunningLow = 10,
        RunningModerate = 5
    }

    public enum StartCommandResult
    {
        StickyCompatibility = 0,
        Sticky = 1,
        NotSticky = 2,
        RedeliverIntent = 3
    }

    [Flags]
    public enum StartCommandFlags
    {
        Redelivery = 1,
        Retry = 2
    }

    public abstract class Service : ContextWrapper
    {
        static readonly Dictionary<Type, Service> running = new Dictionary<Type, Service>();
        int lastStartId;

        protected Service()
        {
        }

        protected Service(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override Context ApplicationContext => Application.Context ?? this;

        public Application Application => Application.Context as Application;

        /// <summary>The running instance of a service class, or null.</summary>
        public static Service Running(Type type)
        {
            lock (running)
                return running.TryGetValue(type, out var service) ? service : null;
        }

        internal static ComponentName Start(Context context, Intent intent)
        {
            var type = intent.ComponentType ?? throw new ArgumentException("Service intent must be explicit");
            Service service;
            bool created = false;
            lock (running)
            {
                if (!running.TryGetValue(type, out service))
                {
                    running[type] = service = (Service)Activator.CreateInstance(type);
                    created = true;
                }
            }
            // OnCreate and OnStartCommand run at once on the caller's thread, whereas Android runs
            // them later on the main thread.
            if (created)
                service.OnCreate();
            service.OnStartCommand(intent, 0, ++service.lastStartId);
            return new ComponentName(context.PackageName, type.FullName);
        }

        public virtual void OnCreate()
        {
        }

        public virtual StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId) => StartCommandResult.Sticky;

        public abstract IBinder OnBind(Intent intent);

        public virtual void OnDestroy()
        {
        }

        /// <summary>The notification shown while the service runs in the foreground, or null.</summary>
        public Notification ForegroundNotification { get; private set; }

        public void StartForeground(int id, Notification notification)
        {
            ForegroundNotification = notification;
            ((NotificationManager)GetSystemService(NotificationService)).Notify(id, notification);
        }

        /// <summary>
        /// The flag is ignored, so the notification stays posted; Android removes it when
        /// removeNotification is true.
        /// </summary>
        public void StopForeground(bool removeNotification)
        {
            ForegroundNotification = null;
        }

        public void StopSelf()
        {
            lock (running)
                if (!running.Remove(GetType()))
                    return;
            OnDestroy();
        }
    }

    public enum NotificationImportance
    {
        None = 0,
        Min = 1,
        Low = 2,
        Default = 3,
        High = 4
    }

    public class Notification : Java.Lang.Object
    {
        public string ChannelId { get; internal set; }
        public string Title { get; internal set; }
        public string Text { get; internal set; }
        public string BigText { get; internal set; }
        public int SmallIcon { get; internal set; }
        public PendingIntent ContentIntent { get; internal set; }
        public bool Ongoing { get; internal set; }
    }

    public class NotificationChannel : Java.Lang.Object
    {
        public NotificationChannel(string id, string name, NotificationImportance importance)
        {
            Id = id;
            Name = name;
            Importance = importance;
        }

        public string Id { get; }
        public string Name { get; }
        public NotificationImportance Importance { get; }
        public string Group { get; set; }
    }

    public class NotificationChannelGroup : Java.Lang.Object
    {
        public NotificationChannelGroup(string id, string name)
        {
            Id = id;
            Name = name;
        }

        public string Id { get; }
        public string Name { get; }
    }

    /// <summary>The notifications posted (by id), channels and groups, kept as Android keeps them.</summary>
    public class NotificationManager : Java.Lang.Object
    {
        readonly Dictionary<int, Notification> posted = new Dictionary<int, Notification>();
        readonly Dictionary<string, NotificationChannel> channels = new Dictionary<string, NotificationChannel>();
        readonly Dictionary<string, NotificationChannelGroup> groups = new Dictionary<string, NotificationChannelGroup>();

        public IReadOnlyDictionary<int, Notification> Posted
        {
            get { lock (posted) return new Dictionary<int, Notification>(posted); }
        }

        public void CreateNotificationChannel(NotificationChannel channel)
        {
            // A channel with a known id is replaced whole, whereas Android keeps a channel's
            // importance once it exists and only updates details such as its name.
            lock (channels)
                channels[channel.Id] = channel;
        }

        public void CreateNotificationChannelGroup(NotificationChannelGroup group)
        {
            lock (groups)
                groups[group.Id] = group;
        }

        public NotificationChannel GetNotificationChannel(string channelId)
        {
            lock (channels)
                return channels.TryGetValue(channelId, out var channel) ? channel : null;
        }

        public void Notify(int id, Notification notification)
        {
            // The notification is kept even when its channel was never created, whereas Android 8
            // and later does not post it.
            lock (posted)
                posted[id] = notification;
        }

        public void Cancel(int id)
        {
            lock (posted)
                posted.Remove(id);
        }
    }

    [Flags]
    public enum PendingIntentFlags
    {
        OneShot = 0x40000000,
        Immutable = 0x4000000,
        UpdateCurrent = 0x8000000
    }

    /// <summary>An intent to start later (when a notification is tapped): Send starts it.</summary>
    public sealed class PendingIntent : Java.Lang.Object
    {
        readonly Context context;
        readonly Intent intent;
        readonly PendingIntentFlags flags;
        bool sent;

        PendingIntent(Context context, Intent intent, PendingIntentFlags flags)
        {
            this.context = context;
            this.intent = intent;
            this.flags = flags;
        }

        /// <summary>
        /// Each call gives a new PendingIntent and the request code is ignored, whereas Android
        /// returns the same token for an equal intent and request code.
        /// </summary>
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
            => new PendingIntent(context, intent, flags);

        public void Send()
        {
            if (sent && flags.HasFlag(PendingIntentFlags.OneShot))
                throw new InvalidOperationException("PendingIntent canceled");
            sent = true;
            context.StartActivity(intent);
        }
    }

    public class RaiseThrowableEventArgs : EventArgs
    {
        public RaiseThrowableEventArgs(Exception e) => Exception = e;

        public Exception Exception { get; }

        public bool Handled { get; set; }
    }

    public static class AndroidEnvironment
    {
        /// <summary>Told of an exception thrown out of the app's code on the UI thread.</summary>
        public static event EventHandler<RaiseThrowableEventArgs> UnhandledExceptionRaiser;

        /// <summary>True when a handler marked the exception handled.</summary>
        internal static bool Raise(Exception e)
        {
            var args = new RaiseThrowableEventArgs(e);
            UnhandledExceptionRaiser?.Invoke(null, args);
            return args.Handled;
        }
    }
}
