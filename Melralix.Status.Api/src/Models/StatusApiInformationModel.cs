using System;
using System.Collections.Generic;

namespace Melralix.Status.Api.Models
{
    /// <summary>
    /// The status document the status service returns for one application.
    /// </summary>
    public class StatusApiInformationModel
    {
        public ApiStatus Status { get; set; }

        /// <summary>
        /// One message per locale.
        /// </summary>
        public List<StatusApiMessageModel> Messages { get; set; }

        /// <summary>
        /// Null when no maintenance is planned.
        /// </summary>
        public StatusApiScheduledMaintenanceModel ScheduledMaintenance { get; set; }

        public string PublicUrl { get; set; }

        public class StatusApiMessageModel
        {
            public string Locale { get; set; }

            public string Title { get; set; }

            public string Message { get; set; }
        }

        public class StatusApiScheduledMaintenanceModel
        {
            public DateTime ScheduledFor { get; set; }

            public DateTime ScheduledUntil { get; set; }
        }
    }
}
