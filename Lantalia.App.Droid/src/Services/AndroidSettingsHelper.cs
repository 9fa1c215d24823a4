/*
 * Keeps one settings object per type parameter in memory, loading it from a JSON file in the app's
 * cache directory and saving it back there. Each closed generic type has its own static lock, path
 * and Settings. Its static constructor loads the file before first use, and Save queues a
 * background write.
 */
using System;
using System.IO;
using System.Threading;
using Android.App;
using MvvmCross.Platform.Platform;
using Newtonsoft.Json;
using Jallavik.MvvmCross.Plugins.AppVersion;
using Lantalia.App.Core.ViewModels;

namespace Lantalia.App.Droid.Services
{
	public static class AndroidSettingsHelper<TSettings> where TSettings : class, new()
	{
		private static object _syncObject = new object();

		private static readonly string CachePath = Path.Combine(Application.Context.CacheDir.Path, SettingsTypeName + ".json");

		static AndroidSettingsHelper()
		{
			MvxTrace.Trace("AndroidSettingsHelper - settings type: {0} cache path: {1}", SettingsTypeName, CachePath);
			Settings = LoadOrDefault();
		}

		public static TSettings Settings { get; set; }

		public static string SettingsTypeName
		{
			get { return typeof (TSettings).Name; }
		}

		private static TSettings LoadOrDefault()
		{
			MvxTrace.Trace("AndroidSettingsHelper - loading for type: {0} cache path: {1}", SettingsTypeName, CachePath);

			// A missing file, or any read or parse failure below, gives a fresh default instance
			// instead of an error.
			if (!File.Exists(CachePath))
			{
				MvxTrace.Trace("AndroidSettingsHelper - no cache found at: {0}", CachePath);
				return new TSettings();
			}

			try
			{
			    lock (_syncObject)
			    {
			        string contents = File.ReadAllText(CachePath);

					return JsonConvert.DeserializeObject<TSettings>(contents);
                }
			}
			catch (Exception exception)
			{
				MvxTrace.Trace("AndroidSettingsHelper.Load - caught exception: {0}", exception);
				return new TSettings();
			}
		}

		public static TSettings EnsureLoaded()
		{
			// Returning Settings is enough, because touching any static member runs the static
			// constructor, and that is where the load happens.
			return Settings;
		}

        public static void Save()
		{
            SaveBackground();
		}

	    public static void SaveBackground()
	    {
            // Serializes Settings on a thread-pool thread as it stands when the work item runs,
            // not when Save was called, and holds the same lock that loading uses.
            ThreadPool.QueueUserWorkItem(state =>
            {
                lock (_syncObject)
                {
                    MvxTrace.Trace("AndroidSettingsHelper - saving for type: {0} cache path: {1}", SettingsTypeName, CachePath);
                    string contents = JsonConvert.SerializeObject(Settings);
                    File.WriteAllText(CachePath, contents);
                }
            });

        }

	}
}
