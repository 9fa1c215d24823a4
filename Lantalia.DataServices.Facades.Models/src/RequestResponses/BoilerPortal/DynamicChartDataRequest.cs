/*
 * Asks for one chart's data by integer chart id and raw data key id, over the DateTime range from
 * StartDate to EndDate.
 */
using System;
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Models.Models.BoilerPortal;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.BoilerPortal
{
    public class DynamicChartDataRequest : AuthorisationTokenBase
    {
        public DynamicChartDataRequest()
        { }

        public int ChartId { get; set; }

        public int RawDataKeyId { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }
    }
}
