// Stands in for Android.Content.Res of Mono.Android (Resources, Configuration, AssetManager,
// TypedArray, the theme): no resource table is packaged here. A resource name is answered from
// the app's generated Resource class when it is there; a name only looked up at run time (a
// drawable or a video picked by name) gets a stable id of its own on first lookup. String
// values are read from the app's Resources/values/strings.xml beside the program, as aapt would
// package them; the configuration is a normal-size phone screen in this machine's culture.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.Util;

namespace Android.Content.Res
{
    [Flags]
    public enum ScreenLayout
    {
        SizeUndefined = 0,
        SizeSmall = 1,
        SizeNormal = 2,
        SizeLarge = 3,
        SizeXlarge = 4,
        SizeMask = 15
    }

    public enum Orientation
    {
        Undefined = 0,
        Portrait = 1,
        Landscape = 2
    }

    public class LocaleList : Java.Lang.Object
    {
        readonly Java.Util.Locale[] locales;

        internal LocaleList(params Java.Util.Locale[] locales) => this.locales = locales;

        public int Size() => locales.Length;

        public Java.Util.Locale Get(int index) => locales[index];
    }

    public class Configuration : Java.Lang.Object
    {
        public ScreenLayout ScreenLayout { get; set; } = ScreenLayout.SizeNormal;

        public int SmallestScreenWidthDp { get; set; } = Android.Views.Display.WidthPixels / (int)Android.Views.Display.Density;

        public Orientation Orientation { get; set; } = Orientation.Portrait;

        public Java.Util.Locale Locale { get; set; } = new Java.Util.Locale(CultureInfo.CurrentUICulture);

        public LocaleList Locales => new LocaleList(Locale);
    }

    public class Resources : Java.Lang.Object
    {
        static readonly Dictionary<string, int> runtimeIds = new Dictionary<string, int>();
        static int lastRuntimeId = 0x7f200000;

        readonly Context context;

        internal Resources(Context context) => this.context = context;

        /// <summary>The system's resources (no app resources).</summary>
        public static Resources System { get; } = new Resources(null);

        public DisplayMetrics DisplayMetrics
        {
            get
            {
                var metrics = new DisplayMetrics();
                new Android.Views.Display().GetMetrics(metrics);
                return metrics;
            }
        }

        public Configuration Configuration { get; } = new Configuration();

        /// <summary>
        /// The id of the resource of that type and name: the app's Resource class's constant when
        /// it has one, else an id kept for that name from its first lookup.
        /// </summary>
        public int GetIdentifier(string name, string defType, string defPackage)
        {
            if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(defType))
                return 0;
            var kind = char.ToUpperInvariant(defType[0]) + defType.Substring(1);
            var field = defPackage == "android" ? null : AppResourceClass(kind)?.GetField(name, BindingFlags.Public | BindingFlags.Static);
            if (field != null && field.FieldType == typeof(int))
                return (int)field.GetValue(null);
            lock (runtimeIds)
            {
                var key = $"{defPackage}:{defType}/{name}";
                if (!runtimeIds.TryGetValue(key, out var id))
                    runtimeIds[key] = id = ++lastRuntimeId;
                return id;
            }
        }

        Type AppResourceClass(string kind)
        {
            var assembly = (context?.ApplicationContext ?? Android.App.Application.Context)?.GetType().Assembly;
            return assembly?.GetTypes().FirstOrDefault(t => t.Name == "Resource" && !t.IsNested)?.GetNestedType(kind);
        }

        /// <summary>The value of the app's string resource with that id, from its strings.xml.</summary>
        public string GetString(int id)
        {
            var name = AppResourceClass("String")?.GetFields(BindingFlags.Public | BindingFlags.Static)
                .FirstOrDefault(f => f.FieldType == typeof(int) && (int)f.GetValue(null) == id)?.Name;
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", "values", "strings.xml");
            var value = name == null || !File.Exists(file) ? null
                : global::System.Xml.Linq.XDocument.Load(file).Root?.Elements("string").FirstOrDefault(e => (string)e.Attribute("name") == name)?.Value;
            return value ?? throw new NotFoundException($"String resource ID #0x{id:x}");
        }

        /// <summary>No colour values are packaged here: a colour resource reads as black.</summary>
        public Android.Graphics.Color GetColor(int id, Theme theme) => Android.Graphics.Color.Black;

        public Android.Graphics.Color GetColor(int id) => GetColor(id, null);

        public Android.Graphics.Drawables.Drawable GetDrawable(int id, Theme theme) => new Android.Graphics.Drawables.ResourceDrawable(id);

        public class NotFoundException : Exception
        {
            public NotFoundException(string message) : base(message)
            {
            }
        }

        public sealed class Theme : Java.Lang.Object
        {
            /// <summary>No layout attributes are read here: the array answers each default.</summary>
            public TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs, int defStyleAttr, int defStyleRes) => new TypedArray();
        }
    }

    public class TypedArray : Java.Lang.Object
    {
        public int GetInteger(int index, int defValue) => defValue;

        public void Recycle()
        {
        }
    }

    /// <summary>The app's assets: files under an "Assets" folder beside the running program.</summary>
    public class AssetManager : Java.Lang.Object
    {
        /// <summary>Where the app's assets are read; a host may point it at another copy.</summary>
        public static string Folder { get; set; } = Path.Combine(AppContext.BaseDirectory, "Assets");

        public Stream Open(string fileName) => File.OpenRead(Path.Combine(Folder, fileName));

        public string[] List(string path)
            => Directory.Exists(Path.Combine(Folder, path)) ? Directory.GetFileSystemEntries(Path.Combine(Folder, path)).Select(Path.GetFileName).ToArray() : new string[0];
    }
}

namespace Java.Util
{
    public class Locale : Java.Lang.Object
    {
        public Locale(CultureInfo culture)
        {
            Language = culture.TwoLetterISOLanguageName == "iv" ? "en" : culture.TwoLetterISOLanguageName;
            Country = culture.Name.Contains('-') ? culture.Name.Substring(culture.Name.IndexOf('-') + 1) : string.Empty;
        }

        public string Language { get; }

        public string Country { get; }

        public static Locale Default => new Locale(CultureInfo.CurrentUICulture);
    }
}
