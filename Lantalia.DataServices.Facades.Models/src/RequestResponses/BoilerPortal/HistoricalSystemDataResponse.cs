/*
 * Returns zone data points keyed by string, held as a list of pairs so keys may repeat, with the
 * range as strings and an optional instance id.
 */
using System.Collections.Generic;
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Models.Models.BoilerPortal;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.BoilerPortal
{
    public class HistoricalSystemDataResponse:AuthorisationTokenBase
    {
        public List<KeyValuePair<string, ZoneHistoricalDataPoint>> HistoricalData { get; set; }
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public int? InstanceId { get; set; }
    }
}
