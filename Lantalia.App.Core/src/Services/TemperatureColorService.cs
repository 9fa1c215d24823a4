using System;
using Lantalia.App.Core.Enums;

namespace Lantalia.App.Core.Services
{
    /// <summary>
    /// Picks the background colour for a target temperature. Hot water has no temperature: its
    /// callers pass -273.15 for on and -274.15 for off.
    /// </summary>
    public class TemperatureColorService
    {
        private const double HotWaterOn = -273.15;

        // Upper bounds (°C) of the blue, green, yellow and orange bands; anything warmer is red.
        private static readonly double[] BandLimits = { 16, 19, 22, 25 };

        private static readonly TemperatureColor[] HeatColors =
        {
            TemperatureColor.BlueHeat, TemperatureColor.GreenHeat, TemperatureColor.YellowHeat,
            TemperatureColor.OrangeHeat, TemperatureColor.RedHeat
        };

        private static readonly TemperatureColor[] CoolColors =
        {
            TemperatureColor.BlueCool, TemperatureColor.GreenCool, TemperatureColor.YellowCool,
            TemperatureColor.OrangeCool, TemperatureColor.RedCool
        };

        // ARGB start colours of the gradient, one per band.
        private static readonly int[] BandColors =
        {
            unchecked((int)0xFF3A8DDE), unchecked((int)0xFF3FBF7F), unchecked((int)0xFFF2C230),
            unchecked((int)0xFFF28C28), unchecked((int)0xFFE0452B)
        };

        /// <summary>
        /// The heat colour, combined with the cool colour when a cool target is given. Hot water off,
        /// or no heat target, is navy.
        /// </summary>
        public static TemperatureColor GetTemperatureColorFromTemperature(double? heatTemperature, double? coolTemperature = null)
        {
            if (heatTemperature == null || heatTemperature < HotWaterOn)
                return TemperatureColor.Navy;

            if (heatTemperature == HotWaterOn)
                return TemperatureColor.RedHeat;

            var color = HeatColors[Band(heatTemperature.Value)];

            return coolTemperature == null ? color : color | CoolColors[Band(coolTemperature.Value)];
        }

        public static bool ColorsAreDifferent(double temperature1, double temperature2)
        {
            return Band(temperature1) != Band(temperature2);
        }

        public static int GetStartGradientColorForTemperature(double temperature)
        {
            return BandColors[Band(temperature)];
        }

        /// <summary>
        /// The ARGB colour at the given fraction (0 to 1) of the way from start to end.
        /// </summary>
        public static int InterpolateColor(float fraction, int startColor, int endColor)
        {
            int Channel(int shift)
            {
                var from = (startColor >> shift) & 0xFF;
                var to = (endColor >> shift) & 0xFF;
                return (int)Math.Round(from + (to - from) * fraction) << shift;
            }

            return Channel(24) | Channel(16) | Channel(8) | Channel(0);
        }

        private static int Band(double temperature)
        {
            var band = 0;
            while (band < BandLimits.Length && temperature > BandLimits[band])
                band++;
            return band;
        }
    }
}
