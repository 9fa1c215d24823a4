/*
 * Asks for historical system data for a MAC address over an optional date range, with an optional
 * instance id.
 */
using System;
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.BoilerPortal
{
    public class HistoricalSystemDataRequest : AuthorisationTokenBase
    {
        public string MacAddress { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public int? InstanceId { get; set; }
    }
}
