// Stands in for the Localytics Xamarin SDK (LocalyticsXamarin.Android/.Shared): an analytics
// service is not rebuilt here, so tagged events go nowhere; the opt-out and pause switches are kept.
using System.Collections.Generic;
using Android.App;

namespace LocalyticsXamarin.Shared
{
    public class LocalyticsSDK
    {
        public static LocalyticsSDK SharedInstance { get; } = new LocalyticsSDK();

        public bool PrivacyOptedOut { get; set; }

        public bool DataUploadingPaused { get; private set; }

        public void PauseDataUploading(bool pause) => DataUploadingPaused = pause;

        public void TagEvent(string eventName, IDictionary<string, string> attributes = null)
        {
        }
    }
}

namespace LocalyticsXamarin.Android
{
    public static class Localytics
    {
        public static Application IntegratedApplication { get; private set; }

        public static void AutoIntegrate(Application application) => IntegratedApplication = application;

        public static void Upload()
        {
        }
    }
}
