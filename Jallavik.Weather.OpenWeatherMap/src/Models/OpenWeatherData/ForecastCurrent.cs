using System.Collections.Generic;
using Newtonsoft.Json;

namespace Jallavik.Weather.OpenWeatherMap.Models.OpenWeatherData.ForecastCurrent
{
    /// <summary>
    /// The current-conditions reply of the weather service, with the fields the client maps.
    /// </summary>
    public class RootObject
    {
        public long dt { get; set; }
        public List<Weather> weather { get; set; }
        public Main main { get; set; }
        public Wind wind { get; set; }
        /// <summary>
        /// Absent when no rain fell.
        /// </summary>
        public Rain rain { get; set; }
    }

    public class Weather
    {
        public int id { get; set; }
        public string description { get; set; }
        public string icon { get; set; }
    }

    public class Main
    {
        public double temp { get; set; }
        public double humidity { get; set; }
    }

    public class Wind
    {
        public double speed { get; set; }
        public double deg { get; set; }
    }

    public class Rain
    {
        [JsonProperty("1h")]
        public double _1h { get; set; }
    }
}
