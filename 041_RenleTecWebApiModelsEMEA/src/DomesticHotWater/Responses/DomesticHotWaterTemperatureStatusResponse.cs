/*
 * A nullable temperature with a flag saying whether a reading is available.
 */
namespace RenleTec.WebApi.Models.EMEA.DomesticHotWater.Responses
{
    public class DomesticHotWaterTemperatureStatusResponse
    {
        public decimal? Temperature { get; set; }

        public bool IsAvailable { get; set; }
    }
}
