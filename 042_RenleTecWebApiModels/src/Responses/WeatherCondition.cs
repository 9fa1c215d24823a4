/*
 * Weather conditions with fixed integer codes that can be cast to and from numbers. The explicit
 * assignments set those codes: Unknown is 0 and Sunny through Dreary run from 1 to 8.
 */
namespace RenleTec.WebApi.Models.Responses
{
    /// <summary>
    /// This enum describes current weather condition from Accuweather.
    /// </summary>
    public enum WeatherCondition
    {
        Unknown,
        Sunny,
        MostlySunny,
        PartlySunny,
        IntermittentClouds,
        HazySunshine,
        MostlyCloudy,
        Cloudy,
        Dreary,
        /// <summary>
        /// Set to 11, so 9 and 10 have no name, and Showers through FreezingRain run from 12 to 26.
        /// </summary>
        Fog = 11,
        Showers,
        MostlyCloudyWithShowers,
        PartlySunnyWithShowers,
        Thunderstorms,
        MostlyCloudyWithThunderShowers,
        PartlySunnyWithThunderShowers,
        Rain,
        Flurries,
        MostlyCloudyWithFlurries,
        PartlySunnyWithFlurries,
        Snow,
        MostlyCloudyWithSnow,
        Ice,
        Sleet,
        FreezingRain,
        /// <summary>
        /// Set to 29, leaving 27 and 28 unnamed; the night values that follow run from 33 to 44.
        /// </summary>
        RainAndSnowMixed = 29,
        Hot,
        Cold,
        Windy,
        NightClear,
        NightMostlyClear,
        NightPartlyCloudy,
        NightIntermittentClouds,
        NightHazy,
        NightMostlyCloudy,
        NightPartlyCloudyWithShowers,
        NightMostlyCloudyWithShowers,
        NightPartlyCloudyWithThunderShowers,
        NightMostlyCloudyWithThunderShowers,
        NightMostlyCloudyWithFlurries,
        NightMostlyCloudyWithSnow
    }
}
