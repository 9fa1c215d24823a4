/*
 * One sample of the boiler details chart: a string timestamp and five readings, each nullable so a
 * sample can leave any reading out.
 */
namespace Lantalia.DataServices.Facades.Models.Models.BoilerPortal
{
    public class BoilerDetailsChartValues
    {
        public BoilerDetailsChartValues()
        {

        }

        public string Timestamp { get; set; }

        public double? RelativeModulationLevel { get; set; }

        public double? WaterPressure { get; set; }

        public double? BoilerWaterTemp { get; set; }

        public double? DhwTemp { get; set; }

        public double? ReturnWaterTemp { get; set; }
    }
}
