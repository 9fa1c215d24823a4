/*
 * Weather conditions with fixed numeric codes, where zero is Invalid, so default(WeatherType) and
 * any unassigned Icon property read as Invalid.
 */
namespace Lantalia.DataServices.Facades.Models.Enums
{
    /// <summary>
    /// The codes are not contiguous: 9, 10, 27 and 28 have no member, so casting one of those
    /// numbers to this type yields a value with no name and no display match.
    /// </summary>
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
        /// <summary>
        /// Members from 33 to 44 are the night-time counterparts of the daytime conditions above
        /// them.
        /// </summary>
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

        // Members the facades and the app use by these names.
        RainShowers = 45
    }
}
