/*
 * One history sample for a zone, holding a set-point and a current temperature, both as strings.
 */
namespace Lantalia.DataServices.Facades.Models.Models.BoilerPortal
{
    public class ZoneHistoricalDataPoint
    {
        public ZoneHistoricalDataPoint()
        {

        }

        public string SetPointValue { get; set; }

        public string CurrentTemperatureValue { get; set; }
    }
}
