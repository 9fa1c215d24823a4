/*
 * Maps the app's tracking consent state onto two analytics back ends, App Center and Localytics,
 * and forwards events, views and exceptions to them. App Center is switched on or off as a whole.
 * Localytics tells apart not-yet-decided, enabled and disabled.
 */
using System;
using Android.Media;
using System.Collections.Generic;
using System.Threading.Tasks;
using LocalyticsXamarin.Android;
using LocalyticsXamarin.Shared;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Lantalia.App.Core.Services;

namespace Lantalia.App.Droid.Services
{
    public class TrackingServicesWrapper : ITrackingServicesWrapper
    {
        public async Task SetAppCenterAnalyticsStatusAsync(TrackingServiceStatus status)
        {
            await Analytics.SetEnabledAsync(status == TrackingServiceStatus.Enabled);
        }

        public async Task SetAppCenterCrashesStatusAsync(TrackingServiceStatus status)
        {
            await Crashes.SetEnabledAsync(status == TrackingServiceStatus.Enabled);
        }

        public void SetLocalyticsStatus(TrackingServiceStatus status)
        {
            // NotSet keeps Localytics opted in but pauses uploads. Enabled resumes uploads.
            // Disabled opts out without touching the pause state. Any other value changes nothing.
            switch (status)
            {
                case TrackingServiceStatus.NotSet:
                    LocalyticsSDK.SharedInstance.PrivacyOptedOut = false;
                    LocalyticsSDK.SharedInstance.PauseDataUploading(true);
                    break;
                case TrackingServiceStatus.Enabled:
                    LocalyticsSDK.SharedInstance.PrivacyOptedOut = false;
                    LocalyticsSDK.SharedInstance.PauseDataUploading(false);
                    break;
                case TrackingServiceStatus.Disabled:
                    LocalyticsSDK.SharedInstance.PrivacyOptedOut = true;
                    break;
            }
        }

        public void TrackEventAppCenter(string title, Dictionary<string, string> parameters)
        {
            Analytics.TrackEvent(title, parameters);
        }

        public void TrackEventLocalytics(string title, Dictionary<string, string> parameters)
        {
            LocalyticsSDK.SharedInstance.TagEvent(title, parameters);
            // Each Localytics event is followed straight away by an upload request.
            Localytics.Upload();
        }

        public void TrackExceptionAppCenter(Exception exception, Dictionary<string, string> extras = null)
        {
            Crashes.TrackError(exception, extras);
        }

        public void TrackViewAppCenter(string viewName, string message = null)
        {
            // A view is logged as an event named after the view, with one property keyed by that
            // name whose value is the message, or null when none is given.
            Analytics.TrackEvent(viewName, new Dictionary<string, string>{{viewName, message}});
        }
    }
}
