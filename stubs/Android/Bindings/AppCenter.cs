// Stands in for the Microsoft.AppCenter, .Analytics and .Crashes packages: a crash reporting and
// analytics service is not rebuilt here, so events, errors and attachments are sent nowhere. The
// services started and the enabled switches are kept.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        static readonly List<Type> started = new List<Type>();

        public static bool Configured { get; private set; }

        /// <summary>
        /// The app secret is not read here, and a service passed twice is listed twice; the real
        /// SDK uses the secret to reach its backend.
        /// </summary>
        public static void Start(string appSecret, params Type[] services)
        {
            Configured = true;
            lock (started)
                started.AddRange(services);
        }

        internal static bool IsStarted(Type service)
        {
            lock (started)
                return started.Contains(service);
        }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
        static bool enabled = true;

        public static Task SetEnabledAsync(bool enabled)
        {
            Analytics.enabled = enabled;
            return Task.CompletedTask;
        }

        public static Task<bool> IsEnabledAsync() => Task.FromResult(enabled && AppCenter.IsStarted(typeof(Analytics)));

        public static void TrackEvent(string name, IDictionary<string, string> properties = null)
        {
        }
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public delegate IEnumerable<ErrorAttachmentLog> GetErrorAttachmentsCallback(ErrorReport report);

    public static class Crashes
    {
        static bool enabled = true;

        /// <summary>Asked for the attachments of a crash report when one is sent.</summary>
        public static GetErrorAttachmentsCallback GetErrorAttachments { get; set; }

        public static Task SetEnabledAsync(bool enabled)
        {
            Crashes.enabled = enabled;
            return Task.CompletedTask;
        }

        public static Task<bool> IsEnabledAsync() => Task.FromResult(enabled && AppCenter.IsStarted(typeof(Crashes)));

        public static void TrackError(Exception exception, IDictionary<string, string> properties = null)
        {
        }
    }

    public class ErrorReport
    {
        public Exception Exception { get; set; }
    }

    public class ErrorAttachmentLog
    {
        public byte[] Data { get; private set; }
        public string FileName { get; private set; }
        public string ContentType { get; private set; }

        public static ErrorAttachmentLog AttachmentWithBinary(byte[] data, string filename, string contentType)
        {
            return new ErrorAttachmentLog { Data = data, FileName = filename, ContentType = contentType };
        }
    }
}
