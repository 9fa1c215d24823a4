// Stands in for Android.Content.Intent of Mono.Android: an activity or service to start (by its
// managed type), an action, data, flags, categories and extras, all kept as given. Intents for
// other apps (a share chooser, a media scan) are kept in Sent, as no other app runs here.
using System;
using System.Collections.Generic;
using Android.OS;

namespace Android.Content
{
    [Flags]
    public enum ActivityFlags
    {
        GrantReadUriPermission = 1,
        SingleTop = 0x20000000,
        NewTask = 0x10000000,
        ClearTop = 0x4000000
    }

    public class Intent : Java.Lang.Object, IParcelable
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string ActionMediaScannerScanFile = "android.intent.action.MEDIA_SCANNER_SCAN_FILE";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string CategoryLauncher = "android.intent.category.LAUNCHER";
        public const string ExtraStream = "android.intent.extra.STREAM";
        public const string ExtraIntent = "android.intent.extra.INTENT";
        public const string ExtraTitle = "android.intent.extra.TITLE";

        readonly HashSet<string> categories = new HashSet<string>();
        Bundle extras;

        public Intent()
        {
        }

        public Intent(string action) => Action = action;

        public Intent(string action, Android.Net.Uri uri) : this(action) => Data = uri;

        /// <summary>
        /// The context argument is ignored here, while Android's constructor takes the package name
        /// from it.
        /// </summary>
        public Intent(Context packageContext, Type type)
        {
            ComponentType = type;
        }

        /// <summary>A copy of the intent (its extras shared).</summary>
        public Intent(Intent o)
        {
            ComponentType = o.ComponentType;
            Action = o.Action;
            Data = o.Data;
            Type = o.Type;
            Flags = o.Flags;
            categories.UnionWith(o.categories);
            // Android's copy constructor gives the copy its own Bundle of extras; here a PutExtra
            // on either intent is seen by the other.
            extras = o.extras;
        }

        /// <summary>The intents sent to other apps, latest last.</summary>
        public static List<Intent> Sent { get; } = new List<Intent>();

        internal static void Send(Intent intent)
        {
            lock (Sent)
                Sent.Add(intent);
        }

        /// <summary>The activity or service class this intent starts.</summary>
        public Type ComponentType { get; private set; }

        public string Action { get; set; }

        public Android.Net.Uri Data { get; private set; }

        public string Type { get; private set; }

        public ActivityFlags Flags { get; private set; }

        public Bundle Extras => extras;

        public Intent SetClass(Context packageContext, Type type)
        {
            ComponentType = type;
            return this;
        }

        public Intent SetAction(string action)
        {
            Action = action;
            return this;
        }

        public Intent SetData(Android.Net.Uri data)
        {
            // The Type is kept here, while Android's SetData clears any type set before.
            Data = data;
            return this;
        }

        public Intent SetDataAndType(Android.Net.Uri data, string type)
        {
            Data = data;
            Type = type;
            return this;
        }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent AddCategory(string category)
        {
            categories.Add(category);
            return this;
        }

        public bool HasCategory(string category) => categories.Contains(category);

        public Intent PutExtra(string name, string value)
        {
            (extras ??= new Bundle()).PutString(name, value);
            return this;
        }

        public Intent PutExtra(string name, IParcelable value)
        {
            (extras ??= new Bundle()).PutParcelable(name, value);
            return this;
        }

        public string GetStringExtra(string name) => extras?.GetString(name);

        public Java.Lang.Object GetParcelableExtra(string name) => extras?.Get(name);

        public static Intent CreateChooser(Intent target, string title)
        {
            var chooser = new Intent(ActionChooser);
            // Android's chooser also takes on the target's uri-grant flags; this one gets no
            // flags.
            chooser.PutExtra(ExtraIntent, target);
            chooser.PutExtra(ExtraTitle, title);
            return chooser;
        }
    }
}
