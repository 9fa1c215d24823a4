/*
 * Keeps settings as a dictionary of JSON strings and stores the whole dictionary, itself as JSON,
 * under one key of a private shared-preferences file named after the class. Values that are set
 * live only in memory until Save, and Load replaces them with what was stored.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Newtonsoft.Json;

namespace Lantalia.App.Droid.Services
{
	/// <summary>
	/// The settings behind AndroidSettingsService: each value is kept as JSON under its key. Save
	/// and Load keep the values in the app's own shared preferences.
	/// </summary>
	public class SettingsService
	{
		private const string ValuesKey = "Values";

		public Dictionary<string, string> Values { get; set; } = new Dictionary<string, string>();

		public bool HasValue(string key)
		{
			return Values.ContainsKey(key);
		}

		public void SetValue<TValue>(string key, TValue value)
		{
			// For example, SetInt with 5 stores the text 5, and SetStr with a stores the text a
			// inside double quotes.
			Values[key] = JsonConvert.SerializeObject(value);
		}

		public TValue GetValue<TValue>(string key, TValue defaultValue = default(TValue))
		{
			string json;
			// A missing key gives the default without any JSON parsing; GetStr's default is the
			// empty string.
			return Values.TryGetValue(key, out json) ? JsonConvert.DeserializeObject<TValue>(json) : defaultValue;
		}

		public void SetInt(string key, int value) => SetValue(key, value);
		public int GetInt(string key, int defaultValue = 0) => GetValue(key, defaultValue);
		public void SetStr(string key, string value) => SetValue(key, value);
		public string GetStr(string key, string defaultValue = "") => GetValue(key, defaultValue);
		public void SetBool(string key, bool value) => SetValue(key, value);
		public bool GetBool(string key, bool defaultValue = false) => GetValue(key, defaultValue);

		public void Save()
		{
			// Commit writes the file before it returns.
			Preferences.Edit().PutString(ValuesKey, JsonConvert.SerializeObject(Values)).Commit();
		}

		public void Load()
		{
			var json = Preferences.GetString(ValuesKey, null);
			// With nothing stored yet, Values starts out empty.
			Values = json == null ? new Dictionary<string, string>() : JsonConvert.DeserializeObject<Dictionary<string, string>>(json);
		}

		private static ISharedPreferences Preferences
		{
			get { return Application.Context.GetSharedPreferences(nameof(SettingsService), FileCreationMode.Private); }
		}
	}
}
