/*
 * Forecast request for a location id and language; NumberOfdays defaults to 6 when not set.
 */
namespace WebApi.Models.EMEA.Weather
{
    public class ForecastRequest
    {
        public int LocationId { get; set; }
        public string Language { get; set; }
        public int NumberOfdays { get; set; } = 6;
    }
}
