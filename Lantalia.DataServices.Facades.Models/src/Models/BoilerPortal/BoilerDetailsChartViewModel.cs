/*
 * Groups chart samples with the start and end of the plotted range, both kept as strings rather
 * than DateTime.
 */
using System.Collections.Generic;

namespace Lantalia.DataServices.Facades.Models.Models.BoilerPortal
{
    public class BoilerDetailsChartViewModel
    {
        public BoilerDetailsChartViewModel()
        {

        }

        public string StartDate { get; set; }

        public string EndDate { get; set; }

        public List<BoilerDetailsChartValues> ChartValues { get; set; }
    }
}
