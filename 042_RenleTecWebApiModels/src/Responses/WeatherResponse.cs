/*
 * Current weather: condition, temperature with its units, integer humidity, a phrase and a list of
 * forecasts. ZipCodeWeatherResponse inherits all of these and adds a zip code string.
 */
using System.Collections.Generic;

namespace RenleTec.WebApi.Models.Responses
{
    public class WeatherResponse
    {
        public WeatherCondition Condition { get; set; }

        public decimal Temperature { get; set; }

        public DisplayedUnits Units { get; set; }

        public int Humidity { get; set; }

        public string Phrase { get; set; }

        public List<ForecastResponse> Forecasts { get; set; }

    }

    public class ZipCodeWeatherResponse : WeatherResponse
    {
        public string ZipCode { get; set; }
    }
}
