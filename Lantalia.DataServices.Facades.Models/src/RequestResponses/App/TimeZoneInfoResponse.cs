using System.Collections.Generic;
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.App
{
    /// <summary>
    /// Each item pairs a zone name with its offset, as described below.
    /// </summary>
    public class TimeZoneInfoResponse
    {
        /// <summary>
        /// All time zones
        /// - Timezone name
        /// - Timezone hours difference with central Europe
        /// </summary>
        public List<TimeZoneItemModel> TimeZones { get; set; }
    }
}
