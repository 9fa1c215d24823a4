// Stands in for Android.Content.Context and ContextWrapper of Mono.Android. No Android runs
// here: a context hands out the system services that this machine can answer for, keeps its
// shared preferences in files and its cache and files folders under the user's local
// application data folder, and starts activities and services in Android's place.
using System;
using System.Collections.Generic;
using System.IO;
using Android.Content.PM;
using Android.Content.Res;
using Android.Net;
using Android.Runtime;

namespace Android.Content
{
    public enum FileCreationMode
    {
        Private = 0
    }

    public abstract class Context : Java.Lang.Object
    {
        public const string ConnectivityService = "connectivity";
        public const string InputMethodService = "input_method";
        public const string LayoutInflaterService = "layout_inflater";
        public const string WindowService = "window";
        public const string NotificationService = "notification";

        static readonly Android.Views.WindowManager windowManager = new Android.Views.WindowManager();
        static readonly Android.App.NotificationManager notificationManager = new Android.App.NotificationManager();
        Resources resources;

        protected Context()
        {
        }

        protected Context(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public virtual Context ApplicationContext => this;

        public virtual string PackageName => "lantalia.app.droid";

        public virtual Resources Resources => resources ??= new Resources(this);

        public Resources.Theme Theme { get; } = new Resources.Theme();

        public virtual AssetManager Assets { get; } = new AssetManager();

        public virtual PackageManager PackageManager { get; } = new PackageManager();

        public virtual ContentResolver ContentResolver { get; } = new ContentResolver();

        /// <summary>The app's data folder on this machine.</summary>
        internal static string DataFolder { get; } = Path.Combine(
            string.IsNullOrEmpty(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData))
                ? Path.GetTempPath() : System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData),
            "Lantalia");

        public Java.IO.File CacheDir => Folder("cache");

        public Java.IO.File FilesDir => Folder("files");

        static Java.IO.File Folder(string name)
        {
            var path = Path.Combine(DataFolder, name);
            Directory.CreateDirectory(path);
            return new Java.IO.File(path);
        }

        public string GetString(int resId) => Resources.GetString(resId);

        /// <summary>Android's part: the app holds every permission it asks for here.</summary>
        public virtual Permission CheckCallingOrSelfPermission(string permission) => Permission.Granted;

        public virtual Java.Lang.Object GetSystemService(string name)
        {
            switch (name)
            {
                case ConnectivityService: return new ConnectivityManager();
                case InputMethodService: return new Android.Views.InputMethods.InputMethodManager();
                case LayoutInflaterService: return Android.Views.LayoutInflater.From(this);
                case WindowService: return windowManager;
                case NotificationService: return notificationManager;
                default: return null;
            }
        }

        /// <summary>
        /// Android's part: creates the intent's activity and runs it on top. An intent for another
        /// app (no activity class of this one) is kept in Intent.Sent: no other app runs here.
        /// </summary>
        public virtual void StartActivity(Intent intent)
        {
            if (intent.ComponentType == null)
                Intent.Send(intent);
            else
                Android.App.ActivityStack.Start(intent);
        }

        /// <summary>Android's part: creates the service once and hands it the intent.</summary>
        public virtual ComponentName StartService(Intent service) => Android.App.Service.Start(this, service);

        public virtual void SendBroadcast(Intent intent) => Intent.Send(intent);

        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
        {
            return SharedPreferences.Open(name);
        }
    }

    public class ContextWrapper : Context
    {
        public Context BaseContext => this;

        public ContextWrapper()
        {
        }

        public ContextWrapper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    public class ComponentName : Java.Lang.Object
    {
        public ComponentName(string pkg, string cls)
        {
            PackageName = pkg;
            ClassName = cls;
        }

        public string PackageName { get; }

        public string ClassName { get; }
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    /// <summary>
    /// Values for a content provider row. The values are kept by key.
    /// </summary>
    public class ContentValues : Java.Lang.Object
    {
        internal Dictionary<string, object> Values { get; } = new Dictionary<string, object>();

        public void Put(string key, string value) => Values[key] = value;

        public void Put(string key, long value) => Values[key] = value;

        public void Put(string key, int value) => Values[key] = value;
    }

    /// <summary>
    /// The media store's content provider on this machine: an inserted row is a file under the
    /// app's data folder ("content" + the row's relative path and display name), opened for
    /// writing by its uri. A file a file provider shares opens by its uri too.
    /// </summary>
    public class ContentResolver : Java.Lang.Object
    {
        static readonly Dictionary<string, string> rows = new Dictionary<string, string>();

        internal static void Serve(Android.Net.Uri uri, string path)
        {
            lock (rows)
                rows[uri.ToString()] = path;
        }

        public Android.Net.Uri Insert(Android.Net.Uri url, ContentValues values)
        {
            values.Values.TryGetValue("relative_path", out var folder);
            values.Values.TryGetValue("_display_name", out var name);
            var path = Path.Combine(Context.DataFolder, "content", folder as string ?? string.Empty,
                name as string ?? Guid.NewGuid().ToString("N"));
            lock (rows)
            {
                var uri = Android.Net.Uri.Parse($"{url}/{rows.Count + 1}");
                rows[uri.ToString()] = path;
                return uri;
            }
        }

        /// <summary>A row's file, or a file: uri's file, for reading.</summary>
        public Stream OpenInputStream(Android.Net.Uri uri)
        {
            string path;
            lock (rows)
                if (!rows.TryGetValue(uri.ToString(), out path) && !uri.ToString().StartsWith("file:", StringComparison.Ordinal))
                    throw new Java.IO.FileNotFoundException(uri.ToString());
            return File.OpenRead(path ?? new System.Uri(uri.ToString()).LocalPath);
        }

        public Stream OpenOutputStream(Android.Net.Uri uri)
        {
            string path;
            lock (rows)
                if (!rows.TryGetValue(uri.ToString(), out path))
                    throw new Java.IO.FileNotFoundException(uri.ToString());
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            return File.Create(path);
        }

        /// <summary>The MIME type of a file's uri, from its extension.</summary>
        public string GetType(Android.Net.Uri uri)
        {
            switch (Path.GetExtension(uri.ToString()).ToLowerInvariant())
            {
                case ".jpg":
                case ".jpeg": return "image/jpeg";
                case ".png": return "image/png";
                default: return null;
            }
        }
    }
}
