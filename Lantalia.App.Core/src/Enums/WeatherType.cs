/*
 * Weather conditions with explicit numbers. WeatherViewModel casts a forecast's numeric Icon
 * straight to this enum, so the members must keep these values.
 */
namespace Lantalia.App.Core.Enums
{
    public enum WeatherType
    {
        Invalid = 0,
        Sunny = 1,
        MostlySunny = 2,
        PartlySunny = 3,
        IntermittentClouds = 4,
        HazySunshine = 5,
        MostlyCloudy = 6,
        Cloudy = 7,
        DrearyOvercast = 8,
        /// <summary>
        /// Numbers 9 and 10 are skipped here, as are 27 and 28 below. Casting a skipped number
        /// gives a value that matches no member name.
        /// </summary>
        Fog = 11,
        Showers = 12,
        MostlyCloudyWShowers = 13,
        PartlySunnyWShowers = 14,
        TStorms = 15,
        MostlyCloudyWTStorms = 16,
        PartlySunnyWTStorms = 17,
        Rain = 18,
        Flurries = 19,
        MostlyCloudyWFlurries = 20,
        PartlySunnyWFlurries = 21,
        Snow = 22,
        MostlyCloudyWSnow = 23,
        Ice = 24,
        Sleet = 25,
        FreezingRain = 26,
        RainandSnow = 29,
        Hot = 30,
        Cold = 31,
        Windy = 32,
        NightClear = 33,
        NightMostlyClear = 34,
        NightPartlyCloudy = 35,
        NightIntermittentClouds = 36,
        NightHazyMoonlight = 37,
        NightMostlyCloudy = 38,
        NightPartlyCloudyWShowers = 39,
        NightMostlyCloudyWShowers = 40,
        NightPartlyCloudyWTStorms = 41,
        NightMostlyCloudyWTStorms = 42,
        NightMostlyCloudyWFlurries = 43,
        NightMostlyCloudyWSnow = 44,
        /// <summary>
        /// Unknown is an alias of Invalid, so both are 0 and compare equal.
        /// </summary>
        Unknown = Invalid
    }
}
