// Stands in for Android.OS.Bundle of Mono.Android: a saved-state or arguments bag of values by key.
using System.Collections.Generic;

namespace Android.OS
{
    public interface IParcelable : Android.Runtime.IJavaObject
    {
    }

    public class Bundle : Java.Lang.Object, IParcelable
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public bool ContainsKey(string key) => values.ContainsKey(key);

        public void PutString(string key, string value) => values[key] = value;

        public void PutBoolean(string key, bool value) => values[key] = value;

        public void PutInt(string key, int value) => values[key] = value;

        public void PutParcelable(string key, IParcelable value) => values[key] = value;

        public string GetString(string key) => values.TryGetValue(key, out var v) ? v as string : null;

        public bool GetBoolean(string key) => values.TryGetValue(key, out var v) && v is bool b && b;

        public int GetInt(string key) => GetInt(key, 0);

        public int GetInt(string key, int defaultValue) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;

        /// <summary>
        /// A bool or int value gives null from Get in this stub, while Android returns it boxed as
        /// a Java Boolean or Integer.
        /// </summary>
        public Java.Lang.Object Get(string key)
            => values.TryGetValue(key, out var v) ? v as Java.Lang.Object ?? (v is string s ? new Java.Lang.String(s) : null) : null;
    }
}
