/*
 * Chart data reply holding a chart type string, the date range and a list of ChartSeries. Each
 * series has a name, a unit string, its points as string key/value pairs, and an IsSecondary flag.
 */
using System;
using System.Collections.Generic;
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Models.Models.BoilerPortal;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.BoilerPortal
{
    public class DynamicChartDataResponse
    {
        public DynamicChartDataResponse()
        { }

        public String ChartType { get; set; }

        public List<ChartSeries> SeriesList { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }
    }

    public class ChartSeries
    {
        public ChartSeries() { }

        public String Name { get; set; }

        public String Unit { get; set; }

        public List<KeyValuePair<String, String>> DataPoints { get; set; }

        public Boolean IsSecondary { get; set; }
    }
}
