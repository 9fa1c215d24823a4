using System.Collections.Generic;

namespace Jallavik.Weather.OpenWeatherMap.Models.OpenWeatherData.Forcast5Day
{
    /// <summary>
    /// The daily forecast reply of the weather service: one entry a day.
    /// </summary>
    public class RootObject
    {
        public List<Day> list { get; set; }
    }

    public class Day
    {
        public long dt { get; set; }
        public Temp temp { get; set; }
        public List<ForecastCurrent.Weather> weather { get; set; }
    }

    public class Temp
    {
        public double min { get; set; }
        public double max { get; set; }
    }
}
