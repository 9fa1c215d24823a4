/*
 * Wraps Google Analytics behind one shared instance. SetupAnalytics stores a tracker for a key,
 * which TrackView and TrackEvent then use; activity start/stop and exceptions go through
 * EasyTracker instead.
 */
using Android.App;
using Android.Content;
using Com.Google.Analytics.Tracking.Android;

namespace Lantalia.App.Droid.Helpers
{
	public class GoogleAnalyticsHelper
	{
		Tracker gATracker;
		GoogleAnalytics gAInstance;

		static GoogleAnalyticsHelper LocalInstance;

		private GoogleAnalyticsHelper() { }

		public static GoogleAnalyticsHelper Instance
		{
			get
			{
				// Created on first access and reused afterwards; with the constructor private,
				// this is the only way to get an instance.
				return LocalInstance ?? (LocalInstance = new GoogleAnalyticsHelper());
			}
		}

		/// <summary>
		/// Returns false and leaves the tracker unset when the key is null or empty, so this must
		/// succeed before TrackView or TrackEvent is called.
		/// </summary>
		public bool SetupAnalytics(string googleApiKey, Application applicaiton)
		{
			if (!string.IsNullOrEmpty(googleApiKey))
			{
				gAInstance = GoogleAnalytics.GetInstance(applicaiton);
				gATracker = gAInstance.GetTracker(googleApiKey);
				return true;
			}
			else
			{
				return false;
			}
		}

		public void StartTracker(Activity activity)
		{
			EasyTracker.Instance.ActivityStart(activity);
		}

		public void StopTracker(Activity activity)
		{
			EasyTracker.Instance.ActivityStop(activity);
		}

		public void SendException(string stacktrace, bool p1)
		{
			EasyTracker.Tracker.SendException(stacktrace, p1);
		}

		public void TrackView(string trackViewText)
		{
			gATracker.TrackView(trackViewText);
		}

		public void TrackEvent(string category, string action, string label, Java.Lang.Long p4)
		{
			gATracker.TrackEvent(category, action, label, p4);
		}
	}
}
