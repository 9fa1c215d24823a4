/*
 * Converts temperatures and booleans into drawable ids and text colours for zone views. The two
 * drawable converters each ask TemperatureColorService for a band and switch on it. One returns
 * full background drawables and the other the smaller indicator images, with matching case lists
 * so a zone's background and indicator share a colour name. The text colour converter compares
 * against two hot water constants from SharedConfig, and the last two converters pick a tick image
 * from a bool.
 */
using System;
using System.Globalization;
using Android.Graphics;
using MvvmCross.Platform;
using MvvmCross.Platform.Converters;
using MvvmCross.Plugins.Color;
using Lantalia.App.Core.Enums;
using Lantalia.App.Core.Services;
using Lantalia.App.Droid.Services;
using ExternalConfigurations;

namespace Lantalia.App.Droid.Converters {
    /// <summary>
    /// Maps a temperature's colour band to the full zone background drawable; combined flag values
    /// are not listed and fall back to grey.
    /// </summary>
    public class TemperatureToZoneColorImageConverter : MvxValueConverter<double, int> {
        /// <summary>
        /// The switch compares the whole value, so this converter and the override tag converter
        /// can disagree: Blue | BlueSecondary gets the blue tag there but the grey background here.
        /// </summary>
        protected override int Convert(double value, Type targetType, object parameter, CultureInfo culture) {

            var tempColor = TemperatureColorService.GetTemperatureColorFromTemperature(value);
            switch (tempColor) {
                case TemperatureColor.Blue:                    return Resource.Drawable.carbon_blue;
                    
                    
                case TemperatureColor.DarkBlue:                    
                    return Resource.Drawable.carbon_darkblue;
                    
                    
                case TemperatureColor.Purple:                    
                    return Resource.Drawable.carbon_purple;
                    
                    
                case TemperatureColor.MediumPurple:                    
                    return Resource.Drawable.carbon_mediumpurple;
                    
                    
                case TemperatureColor.Orange:                    
                    return Resource.Drawable.carbon_orange;
                    
                    
                // The Grey label returns the same drawable as the default, so it changes no
                // result; it only makes the Grey band explicit.
                case TemperatureColor.Grey:                    
                    return Resource.Drawable.carbon_grey;                    
                default:
                    return Resource.Drawable.carbon_grey;
            }
        }
    }

    /// <summary>
    /// Same banding as above, returning the smaller zone indicator drawables instead.
    /// </summary>
    public class TemperatureToZoneColorIndexConverter : MvxValueConverter<double, int>
    {
        /// <summary>
        /// This case list must stay in step with the background converter above; a colour added to
        /// one and not the other would pair a coloured background with a grey indicator, or the
        /// reverse.
        /// </summary>
        protected override int Convert(double value, Type targetType, object parameter, CultureInfo culture)
        {
            var tempColor = TemperatureColorService.GetTemperatureColorFromTemperature(value);
            switch (tempColor)
            {
                case TemperatureColor.Blue:                    return Resource.Drawable.noman_blue;
                    
                    
                case TemperatureColor.DarkBlue:                    
                    return Resource.Drawable.noman_darkblue;
                    
                    
                case TemperatureColor.Purple:                    
                    return Resource.Drawable.noman_purple;
                    
                    
                case TemperatureColor.MediumPurple:                    
                    return Resource.Drawable.noman_mediumpurple;
                    
                    
                case TemperatureColor.Orange:                    
                    return Resource.Drawable.noman_orange;
                    
                    
                case TemperatureColor.Grey:                    
                    return Resource.Drawable.noman_grey;                    
                default:
                    return Resource.Drawable.noman_grey;
            }
        }
    }

    /// <summary>
    /// Two values just at and below absolute zero in Celsius are compared exactly and given special
    /// text colours; any other temperature is white.
    /// </summary>
    public class TemperatureToZoneTextColorConverter : MvxValueConverter<double, Android.Graphics.Color>
    {
        protected override Android.Graphics.Color Convert(double value, Type targetType, object parameter, CultureInfo culture)
        {
            // This is exact double equality: a reading that merely rounds to one of these
            // constants does not match and stays white. On is tested first, so if both constants
            // held the same value the result would be red.
            if (value == SharedConfig.ConstHotWaterOn)
            {
                return Android.Graphics.Color.Red;
            }
            if (value == SharedConfig.ConstHotWaterOff)
            {
                return Android.Graphics.Color.AliceBlue;
            }
            return Android.Graphics.Color.White;
        }
    }

    /// <summary>
    /// Returns the purple tick when selected, grey when not.
    /// </summary>
    public class InvertedRadioButtonStateConverter : MvxValueConverter<bool, int> {
        protected override int Convert(bool value, Type targetType, object parameter, CultureInfo culture) {
            if (value == false)
                return Resource.Drawable.tick_grey;
            return Resource.Drawable.tick_purple;
        }
    }

    /// <summary>
    /// The reverse mapping: true gives the grey tick, false the purple one.
    /// </summary>
    public class RadioButtonStateConverter : MvxValueConverter<bool, int> {
        /// <summary>
        /// For the same input this returns the opposite drawable of the converter above, so binding
        /// one or the other flips which state shows the purple tick.
        /// </summary>
        protected override int Convert(bool value, Type targetType, object parameter, CultureInfo culture) {
            if (value)
                return Resource.Drawable.tick_grey;
            return Resource.Drawable.tick_purple;
        }
    }
}
