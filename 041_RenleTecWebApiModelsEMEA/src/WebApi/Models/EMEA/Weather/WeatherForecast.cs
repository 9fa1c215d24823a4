/*
 * One day's forecast: date, condition, low and high values each with its own DisplayedUnits, a
 * phrase and an icon number; units are typed, unlike the string TemperatureUnit in CurrentWeather.
 */
using System;
using RenleTec.WebApi.Models.Responses;

namespace WebApi.Models.EMEA.Weather
{
    public class WeatherForecast
    {
        public DateTime Date { get; set; }
        public WeatherCondition Condition { get; set; }
        public decimal Low { get; set; }
        public DisplayedUnits LowUnit { get; set; }
        public decimal High { get; set; }
        public DisplayedUnits HighUnit { get; set; }
        public string Phrase { get; set; }
        public int Icon { get; set; }
    }
}
