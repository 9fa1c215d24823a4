/*
 * Combines the current weather with a list of dated forecasts.
 */
using System.Collections.Generic;

namespace WebApi.Models.EMEA.Weather
{
    public class Weather
    {
        public CurrentWeather CurrentWeather { get; set; }
        public List<WeatherForecast> Forecasts { get; set; }
    }
}
