// Stands in for Android's SharedPreferences (ISharedPreferences and its editor): each named
// set of values is kept in a JSON file under the user's local application data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace Android.Content
{
    public interface ISharedPreferences
    {
        string GetString(string key, string defValue);
        bool GetBoolean(string key, bool defValue);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        void Apply();
        bool Commit();
    }

    class SharedPreferences : ISharedPreferences
    {
        static readonly Dictionary<string, SharedPreferences> open = new Dictionary<string, SharedPreferences>();
        readonly string path;
        readonly Dictionary<string, JsonElement> values;

        SharedPreferences(string path)
        {
            this.path = path;
            values = File.Exists(path)
                ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path))
                : new Dictionary<string, JsonElement>();
        }

        public static string Folder { get; } = Path.Combine(
            string.IsNullOrEmpty(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData))
                ? Path.GetTempPath() : Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
            "Lantalia", "shared_prefs");

        public static SharedPreferences Open(string name)
        {
            lock (open)
            {
                if (!open.TryGetValue(name, out var prefs))
                    open[name] = prefs = new SharedPreferences(Path.Combine(Folder, name + ".json"));
                return prefs;
            }
        }

        public string GetString(string key, string defValue)
        {
            // Here a stored value of another kind gives defValue, for booleans too, while Android
            // throws ClassCastException.
            lock (values)
                return values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defValue;
        }

        public bool GetBoolean(string key, bool defValue)
        {
            lock (values)
                return values.TryGetValue(key, out var v) && (v.ValueKind == JsonValueKind.True || v.ValueKind == JsonValueKind.False)
                    ? v.GetBoolean() : defValue;
        }

        public ISharedPreferencesEditor Edit() => new Editor(this);

        class Editor : ISharedPreferencesEditor
        {
            readonly SharedPreferences prefs;
            readonly Dictionary<string, JsonElement> changes = new Dictionary<string, JsonElement>();

            public Editor(SharedPreferences prefs) => this.prefs = prefs;

            public ISharedPreferencesEditor PutString(string key, string value)
            {
                changes[key] = JsonSerializer.SerializeToElement(value);
                return this;
            }

            public ISharedPreferencesEditor PutBoolean(string key, bool value)
            {
                changes[key] = JsonSerializer.SerializeToElement(value);
                return this;
            }

            /// <summary>
            /// Writes the file at once on the calling thread; Android's Apply updates memory at
            /// once but writes to disk in the background.
            /// </summary>
            public void Apply() => Commit();

            public bool Commit()
            {
                lock (prefs.values)
                {
                    foreach (var change in changes)
                        if (change.Value.ValueKind == JsonValueKind.Null)
                            prefs.values.Remove(change.Key);
                        else
                            prefs.values[change.Key] = change.Value;
                    Directory.CreateDirectory(Folder);
                    File.WriteAllText(prefs.path, JsonSerializer.Serialize(prefs.values));
                }
                // This is always true here: a failed write throws from File.WriteAllText, while
                // Android's Commit returns false.
                return true;
            }
        }
    }
}

namespace Android.Preferences
{
    using Android.Content;

    public static class PreferenceManager
    {
        public static ISharedPreferences GetDefaultSharedPreferences(Context context)
        {
            return context.GetSharedPreferences(context.PackageName + "_preferences", FileCreationMode.Private);
        }
    }
}
