/*
 * Returns boiler diagnostic readings with a date range; unlike the request's, these dates are not
 * nullable, so an unset one reads as DateTime.MinValue.
 */
using System;
using System.Collections.Generic;
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Models.Models.BoilerPortal;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.BoilerPortal
{
    public class HistoricalBoilerDataResponse : AuthorisationTokenBase
    {
        public List<OpenthermDiagnosticModel> HistoricalData { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
    }
}
