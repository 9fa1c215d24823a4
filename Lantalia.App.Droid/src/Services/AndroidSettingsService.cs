/*
 * Implements the settings service by forwarding every call to the SettingsService instance kept by
 * AndroidSettingsHelper. All callers share that one in-memory object, which is loaded from its
 * JSON cache file on first access.
 */
using Android.App;
using Android.Content;
using Lantalia.App.Core.Services;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.Platform;
using Newtonsoft.Json;
using Jallavik.MvvmCross.Plugins.AppVersion;
using Jallavik.Utilities;
using Lantalia.App.Core.ViewModels;

namespace Lantalia.App.Droid.Services
{
	public class AndroidSettingsService : ISettingsService
	{
	    public AndroidSettingsService()
	    {
	    }

		/// <summary>
		/// The instance is read again on each call instead of being cached, so a replacement
		/// assigned to the helper's Settings is used from the next call on.
		/// </summary>
		private SettingsService State { get { return AndroidSettingsHelper<SettingsService>.Settings; } }

        public void SetValue<TValue>(string key, TValue value)
        {
            this.State.SetValue(key, value);
        }
        public TValue GetValue<TValue>(string key, TValue defaultValue = default(TValue))
            where TValue : class, new()
        {
            return this.State.GetValue<TValue>(key, defaultValue);
        }
        public bool HasValue(string key)
        {
            return this.State.HasValue(key);
        }
        public void SetInt(string key, int value)
        {
            this.State.SetInt(key, value);
        }
        /// <summary>
        /// This forwards to SettingsService's own Save; nothing in this class calls the helper's
        /// Save.
        /// </summary>
        public void Save()
        {
            this.State.Save();
        }
        public void Load()
        {
            this.State.Load();
        }
        /// <summary>
        /// When the caller leaves out a default, these getters pass 0, an empty string or false
        /// through.
        /// </summary>
        public int GetInt(string key, int defaultValue = 0)
        {
            return this.State.GetInt(key, defaultValue);
        }
        public string GetStr(string key, string defaultValue = "")
        {
            return this.State.GetStr(key, defaultValue);
        }
        public bool GetBool(string key, bool defaultValue = false)
        {
            return this.State.GetBool(key, defaultValue);
        }
        public void SetBool(string key, bool value)
        {
            this.State.SetBool(key, value);
        }
        public void SetStr(string key, string value)
        {
            this.State.SetStr(key, value);
        }
    }
}
