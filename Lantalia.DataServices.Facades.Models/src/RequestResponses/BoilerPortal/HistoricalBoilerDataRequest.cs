/*
 * Asks for historical boiler readings for one MAC address, narrowed to a list of OpenTherm ids and
 * a date range where either end may be null.
 */
using System;
using System.Collections.Generic;
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.BoilerPortal
{
    public class HistoricalBoilerDataRequest: AuthorisationTokenBase
    {
        public string MacAddress { get; set; }
        public List<string> OpenThermIds { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
    }
}
