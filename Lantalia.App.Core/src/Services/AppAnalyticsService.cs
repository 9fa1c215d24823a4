/*
 * Sends each analytics event or exception to the tracking wrapper and to a tagged logger. Callers
 * pass only the event name or the exception, and the compiler fills in the caller's file path and
 * member name. The file path is reduced to a file name that tags the logger, and the member name
 * prefixes the logged message. An event goes to two wrapper methods and one Information entry. An
 * exception goes to one wrapper method and one Warning entry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Honeywell.AppAnalyticsService;
using Newtonsoft.Json;
using Jallavik.Plugin.Logger.Abstractions;
using Xamarin.Essentials;

namespace Lantalia.App.Core.Services
{
    public class AppAnalyticsService : IAppAnalyticsService
    {
        readonly ILoggerService _loggerService;
        readonly ITrackingServicesWrapper _trackingServicesWrapper;

        public AppAnalyticsService(ILoggerService loggerService, ITrackingServicesWrapper trackingServicesWrapper)
        {
            _loggerService = loggerService;
            _trackingServicesWrapper = trackingServicesWrapper;
        }
        
        public void TrackEvent
        (
            string eventName, 
            Dictionary<string, string> extras = null,
            [CallerFilePath] string callerFilePath = null,
            [CallerMemberName] string callerMemberName = null
        )
        {
            var classNameFromSourceFile = GetClassNameFromSourceFilePath(callerFilePath);

            // A new dictionary is always passed on, empty rather than null when no extras are
            // given. So the two wrapper calls and the logger never receive null, and later changes
            // to the caller's dictionary do not reach them.
            var extrasDictionary = new Dictionary<string, string>();

            if (extras != null)
            {
                foreach (var extra in extras)
                {
                    extrasDictionary.Add(extra.Key, extra.Value);
                }
            }

            _trackingServicesWrapper.TrackEventLocalytics(eventName, extrasDictionary);
            _trackingServicesWrapper.TrackEventAppCenter(eventName, extrasDictionary);
            TrackEventLogger(eventName, extrasDictionary, classNameFromSourceFile, callerMemberName);
        }

        public void TrackException
        (
            Exception exception, 
            string message = null,
            Dictionary<string, string> extras = null,
            [CallerFilePath] string callerFilePath = null,
            [CallerMemberName] string callerMemberName = null
        )
        {
            var classNameFromSourceFile = GetClassNameFromSourceFilePath(callerFilePath);

            // Unlike TrackEvent, the extras are passed through as given and may be null.
            _trackingServicesWrapper.TrackExceptionAppCenter(exception, extras);
            TrackExceptionLogger(exception, message, extras, classNameFromSourceFile, callerMemberName);
        }

        private void TrackEventLogger(string eventName, Dictionary<string, string> extras, string callerClassName = null, string callerMemberName = null)
        {
            // Missing or empty extras add nothing, and the segments are joined with ': ' after
            // empty ones are dropped. With member OnSave, event Saved and extras {k: v}, the entry
            // reads OnSave: Saved: {"k":"v"}.
            var serializedExtras = extras != null && extras.Any() ? JsonConvert.SerializeObject(extras) : string.Empty;

            var strings = new[]
            {
                callerMemberName, 
                eventName,
                serializedExtras
            };

            var message = string.Join(": ", strings.Where(x => !string.IsNullOrEmpty(x)));

            var logger = GetLogger(callerClassName);
            logger.Information(message);
        }

        private void TrackExceptionLogger
        (
            Exception exception, 
            string message = null, 
            Dictionary<string, string> extras = null,
            string callerClassName = null,
            string callerMemberName = null
        )
        {
            // Only null extras are skipped here, so an empty dictionary still appends {}. With no
            // message, no extras and member Load, the entry reads Load: Exception thrown.
            var serializedExtras = extras != null ? JsonConvert.SerializeObject(extras) : null;

            message = !string.IsNullOrEmpty(message) ? message : "Exception thrown";
            message = serializedExtras != null ? $"{message}: {serializedExtras}": message;
            message = !string.IsNullOrEmpty(callerMemberName) ? $"{callerMemberName}: {message}" : message;
            
            var logger = GetLogger(callerClassName);
            logger.Warning(message, exception);
        }

        private ILogger GetLogger(string callerClassName)
        {
            // Falls back to the app name from Xamarin.Essentials when no caller class is known,
            // for example when a null file path is passed explicitly.
            var loggerTag = !string.IsNullOrEmpty(callerClassName) ? callerClassName : AppInfo.Name;
            return _loggerService.GetLogger(loggerTag);
        }

        private string GetClassNameFromSourceFilePath(string callerFilePath)
        {
            if (string.IsNullOrEmpty(callerFilePath))
            {
                return null;
            }
            
            // This will return "AppAnalyticsService" from "/path/AppAnalyticsService.cs"
            return Path.GetFileNameWithoutExtension(callerFilePath);
        }
    }
}
