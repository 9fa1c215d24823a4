// Stands in for the Google Analytics v2 binding for Xamarin.Android
// (Com.Google.Analytics.Tracking.Android): an analytics service is not rebuilt here, so views,
// events and exceptions are sent nowhere; trackers are kept by their id.
using System.Collections.Generic;
using Android.App;
using Android.Content;

namespace Com.Google.Analytics.Tracking.Android
{
    public class GoogleAnalytics : Java.Lang.Object
    {
        static GoogleAnalytics instance;
        readonly Dictionary<string, Tracker> trackers = new Dictionary<string, Tracker>();

        public static GoogleAnalytics GetInstance(Context context) => instance ??= new GoogleAnalytics();

        public Tracker GetTracker(string trackingId)
        {
            lock (trackers)
            {
                if (!trackers.TryGetValue(trackingId, out var tracker))
                    trackers[trackingId] = tracker = new Tracker(trackingId);
                return tracker;
            }
        }
    }

    public class Tracker : Java.Lang.Object
    {
        public Tracker(string trackingId) => TrackingId = trackingId;

        public string TrackingId { get; }

        public void TrackView(string appScreen)
        {
        }

        public void TrackEvent(string category, string action, string label, Java.Lang.Long value)
        {
        }

        public void SendException(string description, bool fatal)
        {
        }
    }

    public class EasyTracker : Java.Lang.Object
    {
        public static EasyTracker Instance { get; } = new EasyTracker();

        /// <summary>
        /// The shared tracker here has a null tracking id, unlike the library's EasyTracker, which
        /// takes its id from the app's analytics.xml.
        /// </summary>
        public static Tracker Tracker { get; } = new Tracker(null);

        public void ActivityStart(Activity activity)
        {
        }

        public void ActivityStop(Activity activity)
        {
        }
    }
}
