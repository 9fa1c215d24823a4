/*
 * Current weather reading: decimal temperature with its unit as a string, humidity, a phrase and
 * an integer icon code.
 */
using System;

namespace WebApi.Models.EMEA.Weather
{
    public class CurrentWeather
    {
        public decimal Temperature { get; set; }
        public String TemperatureUnit { get; set; }
        public decimal Humidity { get; set; }
        public string Phrase { get; set; }
        public int Icon { get; set; }
    }
}
