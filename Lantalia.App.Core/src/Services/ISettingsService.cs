/*
 * Key-value settings store with typed getters and setters, HasValue to test a key, and Save and
 * Load to persist the whole store.
 */
namespace Lantalia.App.Core.Services
{
    public interface ISettingsService
    {
        bool HasValue(string key);

        void SetValue<TValue>(string key, TValue value);
        void SetInt(string key, int value);
        void SetBool(string key, bool value);
        void SetStr(string key, string value);

        /// <summary>
        /// Only reference types with a public parameterless constructor are allowed here, and the
        /// default value is null.
        /// </summary>
        TValue GetValue<TValue>(string key, TValue defaultValue=null) where TValue : class, new ();
        int GetInt(string key, int defaultValue = 0);
        string GetStr(string key, string defaultValue = "");
        bool GetBool(string key, bool defaultValue = false);

        void Save();
        void Load();
    }
}
