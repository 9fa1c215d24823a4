/*
 * Wraps two tracking back ends behind one interface. It has status setters that take the
 * TrackingServiceStatus below (two asynchronous, one synchronous) and view, event and exception
 * tracking calls, where the extras and message parameters are optional. The enum's NotSet alias
 * shares the value of EnabledOnlyLocally.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Honeywell.AppAnalyticsService;

namespace Lantalia.App.Core.Services
{
    public interface ITrackingServicesWrapper
    {
        Task SetAppCenterAnalyticsStatusAsync(TrackingServiceStatus status);
        Task SetAppCenterCrashesStatusAsync(TrackingServiceStatus status);
        void SetLocalyticsStatus(TrackingServiceStatus status);
        void TrackViewAppCenter(string viewName, string message = null);
        void TrackEventAppCenter(string title, Dictionary<string, string> parameters);
        void TrackExceptionAppCenter(Exception exception, Dictionary<string, string> extras = null);
        void TrackEventLocalytics(string title, Dictionary<string, string> parameters);
    }
    public enum TrackingServiceStatus
    {
        EnabledOnlyLocally,
        Enabled,
        Disabled,
        // The front end's name: collect, but hold uploads until the user chooses.
        NotSet = EnabledOnlyLocally
    }
}
