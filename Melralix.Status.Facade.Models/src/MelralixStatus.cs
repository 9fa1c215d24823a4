/*
 * Plain data holders with no logic: a status record combines a Status value, a public link,
 * messages keyed by string, and a maintenance window of start and end times.
 */
using System.Collections.Generic;

namespace Melralix.Status.Facade.Models
{
    public class MelralixStatus
    {
        /// <summary>
        /// An unset value defaults to Operational, the first enum member, which is numbered 0.
        /// </summary>
        public Status Status { get; set; }

        public System.Uri PublicUrl { get; set; }

        public IDictionary<string,StatusMessage> Message { get; set; }

        public ScheduledMaintenance ScheduledMaintenance { get; set; }
    }

    public enum Status
    {
        Operational,
        PartialOutage,
        MajorOutage,
        UnderMaintenance,
        DegradedPerformance,
        /// <summary>
        /// The states the status service reports, as the status facade maps them.
        /// </summary>
        Success,
        Information,
        Warning,
        Error,
        Misconfigured
    }

    public class ScheduledMaintenance
    {
        public System.DateTime ScheduledFor { get; set; }

        /// <summary>
        /// Paired with ScheduledFor to bound the window; the setter accepts any value.
        /// </summary>
        public System.DateTime ScheduledUntil { get; set; }
    }

    public class StatusMessage
    {
        public string Title { get; set; }

        public string Message { get; set; }
    }
}
