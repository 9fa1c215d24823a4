// Stands in for Xamarin.Essentials' Preferences: the values are kept in a JSON file under the
// user's local application data folder (the temp folder when there is none).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace Xamarin.Essentials
{
    /// <summary>
    /// Each call reads the whole JSON file, and each change rewrites it, so values outlive the
    /// program and are shared by everything run as this user; Xamarin.Essentials keeps them in the
    /// app's own store.
    /// </summary>
    public static class Preferences
    {
        static readonly object gate = new object();

        public static string FilePath { get; } = Path.Combine(
            string.IsNullOrEmpty(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData))
                ? Path.GetTempPath() : Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
            "Lantalia", "preferences.json");

        public static T Get<T>(string key, T defaultValue)
        {
            lock (gate)
            {
                if (!Load().TryGetValue(key, out var text))
                    return defaultValue;
                var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
                if (type == typeof(DateTime))
                    return (T)(object)DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
                return (T)Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
            }
        }

        public static void Set<T>(string key, T value)
        {
            lock (gate)
            {
                var values = Load();
                if (value == null)
                    values.Remove(key);
                else
                    values[key] = value is DateTime date ? date.ToString("o", CultureInfo.InvariantCulture)
                        : Convert.ToString(value, CultureInfo.InvariantCulture);
                Save(values);
            }
        }

        public static void Remove(string key)
        {
            lock (gate)
            {
                var values = Load();
                if (values.Remove(key))
                    Save(values);
            }
        }

        static Dictionary<string, string> Load()
        {
            return File.Exists(FilePath)
                ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
                : new Dictionary<string, string>();
        }

        static void Save(Dictionary<string, string> values)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
        }
    }
}
