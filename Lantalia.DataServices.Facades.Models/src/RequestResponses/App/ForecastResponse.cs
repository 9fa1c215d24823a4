/*
 * Weather response shapes. ForecastResponse holds a list of per-day Forecast entries, and
 * WeatherTodayResponse describes current conditions together with its unit setting. Both use
 * WeatherType for icons, where an unset value reads as Invalid.
 */
using System;
using System.Collections.Generic;
using Lantalia.DataServices.Facades.Models.Enums;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.App
{
    public class ForecastResponse
    {
        public List<Forecast> Forecasts { get; set; } 
    }
 
    public class WeatherTodayResponse
    {
        public string Description { get; set; }

        public double Temperature { get; set; }

        /// <summary>
        /// Only the current-conditions shape carries DisplayedUnits. Forecast has no unit field for
        /// its temperatures, so their scale is not stated on the object.
        /// </summary>
        public WeatherDisplayedUnits DisplayedUnits { get; set; }

        public WeatherType Icon { get; set; }

        public double Humidity { get; set; }
    }

    public class Forecast
    {
        public DateTime Date { get; set; }

        public string Description { get; set; }

        public double Temperature { get; set; }

        public double TemperatureMax { get; set; }

        public double TemperatureMin { get; set; }

        public WeatherType Icon { get; set; }

        public double WindSpeed { get; set; }

        /// <summary>
        /// The wind speed unit travels as free text beside the number, unlike the temperatures.
        /// </summary>
        public string WindSpeedUnit { get; set; }

        public string WindDirection { get; set; }

        public double Humidity { get; set; }

        public double ChanceOfRain { get; set; }
    }
}
