/*
 * Defines the numeric icon codes a forecast can carry and the plain data classes the forecast API
 * returns. WeatherType follows a numbered icon scheme with gaps, then adds alias names that reuse
 * existing numbers. Forecast and Location are nested in the Weather class, so callers write
 * Models.Weather.Forecast and Models.Weather.Location. None of these classes holds logic; they
 * only carry values.
 */
using Newtonsoft.Json;
using System;

namespace Jallavik.Weather
{
    /// <summary>
    /// Numbers 9, 10, 27 and 28 have no member, so casting one of them gives a value that
    /// Enum.IsDefined rejects and that ToString prints as the bare number.
    /// </summary>
    public enum WeatherType
    {
        Invalid = 0,
        Sunny = 1,
        MostlySunny = 2,
        PartlySunny = 3,
        IntermittentClouds= 4,
        HazySunshine = 5,
        MostlyCloudy = 6,
        Cloudy = 7,
        DrearyOvercast = 8,
        Fog = 11,
        Showers = 12,
        MostlyCloudyWShowers = 13,
        PartlySunnyWShowers = 14,
        TStorms =15,
        MostlyCloudyWTStorms = 16,
        PartlySunnyWTStorms = 17,
        Rain = 18,
        Flurries = 19,
        MostlyCloudyWFlurries = 20,
        PartlySunnyWFlurries =21,
        Snow = 22,
        MostlyCloudyWSnow =23,
        Ice = 24,
        Sleet = 25,
        FreezingRain = 26,
        RainandSnow = 29,
        Hot = 30,
        Cold = 31,
        Windy = 32,
        NightClear = 33,
        NightMostlyClear = 34,
        NightPartlyCloudy =35,
        NightIntermittentClouds = 36,
        NightHazyMoonlight = 37,
        NightMostlyCloudy = 38,
        NightPartlyCloudyWShowers =39,
        NightMostlyCloudyWShowers =40,
        NightPartlyCloudyWTStorms =41,
        NightMostlyCloudyWTStorms =42,
        NightMostlyCloudyWFlurries =43,
        NightMostlyCloudyWSnow =44,
        /// <summary>
        /// Names the weather clients give their own icon codes; each stands for the nearest icon
        /// above, so a cast by number lands on a named icon.
        /// </summary>
        NA = Invalid,
        /// <summary>
        /// Because each alias shares its value, value 3 may print as either PartlySunny or
        /// PartlyCloudy, and comparing against either name matches.
        /// </summary>
        PartlyCloudy = PartlySunny,
        Overcast = DrearyOvercast,
        Foggy = Fog,
        Thunderstorm = TStorms,
        HeavyRainSky = Rain,
        ModerateSnow = Snow,
        Tornado = Windy,
        Clear = NightClear,
        PartlyCloudyNight = NightPartlyCloudy
    }
}

namespace Jallavik.Weather.Models
{
    public class Weather
    {
        public Weather() { }
        public class Forecast
        { 
            public Forecast() { }

            public DateTime Date { get; set; }
            public string Description { get; set; }
            public double Temperature { get; set; }
            public double TemperatureMax { get; set; }
            public double TemperatureMin { get; set; }
            public WeatherType Icon { get; set; }
            public double WindSpeed { get; set; }
            /// <summary>
            /// WindSpeed has no fixed unit of its own; WindSpeedUnit names the unit it is in.
            /// </summary>
            public string WindSpeedUnit { get; set; }
            public string WindDirection { get; set; }
            public double Humidity { get; set; }
            public double ChanceOfRain { get; set; }

        }

        public class Location
        {
            public Location() { }

            public string Id { get; set; }
            public string Name { get; set; }

        }
    }

    
}
