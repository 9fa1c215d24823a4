/*
 * Turns temperatures, colour bands and hot water states into Android drawable resource ids for the
 * override tag. The temperature converter asks TemperatureColorService for a TemperatureColor and
 * hands it to a TemperatureColorToOverrideColorImageConverter kept in a field, so a temperature
 * and its band always get the same tag. The colour converter matches the flag value exactly
 * against primary-and-secondary pairs and sends anything else to grey. The hot water converter
 * maps its status directly, with no temperature banding.
 */
using System;
using System.Globalization;
using Android.Graphics;
using MvvmCross.Platform;
using MvvmCross.Platform.Converters;
using MvvmCross.Plugins.Color;
using Lantalia.App.Core.Enums;
using Lantalia.App.Core.Services;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Droid.Services;

namespace Lantalia.App.Droid.Converters
{
    /// <summary>
    /// Maps a temperature to its colour band, then to the override tag drawable through the colour
    /// converter.
    /// </summary>
    public class TemperatureToOverrideColorImageConverter : MvxValueConverter<double, int>
    {
        /// <summary>
        /// Created once per converter instance and reused for every conversion; the class declares
        /// no fields, so sharing it across bindings carries nothing from one call to the next.
        /// </summary>
        private TemperatureColorToOverrideColorImageConverter temperatureColorConverter =
            new TemperatureColorToOverrideColorImageConverter();

        /// <summary>
        /// The incoming double is not checked here; whatever band the colour service returns for it
        /// decides the tag.
        /// </summary>
        protected override int Convert(double value, Type targetType, object parameter, CultureInfo culture)
        {
            var temperatureColor = TemperatureColorService.GetTemperatureColorFromTemperature(value);
            // The other class's typed Convert is protected and not reachable from here, so this
            // goes through the public object-based Convert, which returns a boxed int that the
            // cast unboxes. targetType, parameter and culture are passed on untouched, and the
            // colour converter does not read them.
            return (int)temperatureColorConverter.Convert(
                temperatureColor,
                targetType,
                parameter,
                culture);
        }
    }

    /// <summary>
    /// TemperatureColor is combined as flags, a primary colour with an optional secondary, and each
    /// pair has its own two-tone tag.
    /// </summary>
    public class TemperatureColorToOverrideColorImageConverter : MvxValueConverter<TemperatureColor, int>
    {
        /// <summary>
        /// Matching is on the whole enum value, not on single bits: Purple | OrangeSecondary gives
        /// carbon_tag_purple_orange, but a value with any further bit set, such as Purple | Orange
        /// | OrangeSecondary, matches no label and drops to the grey default.
        /// </summary>
        protected override int Convert(TemperatureColor value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                // A lone primary, a lone secondary, or a primary with its matching secondary all
                // use the single-colour tag.
                case TemperatureColor.BlueSecondary:
                case TemperatureColor.Blue:
                case TemperatureColor.Blue | TemperatureColor.BlueSecondary:
                    return Resource.Drawable.carbon_tag_blue;
                // Order matters: the primary colour names the first half of the drawable, so Blue
                // | DarkBlueSecondary gives blue_darkblue, while DarkBlue | BlueSecondary further
                // down gives darkblue_blue.
                case TemperatureColor.Blue | TemperatureColor.DarkBlueSecondary:
                    return Resource.Drawable.carbon_tag_blue_darkblue;
                case TemperatureColor.Blue | TemperatureColor.PurpleSecondary:
                    return Resource.Drawable.carbon_tag_blue_purple;
                case TemperatureColor.Blue | TemperatureColor.MediumPurpleSecondary:
                    return Resource.Drawable.carbon_tag_blue_mediumpurple;
                case TemperatureColor.Blue | TemperatureColor.OrangeSecondary:
                    return Resource.Drawable.carbon_tag_blue_orange;
                case TemperatureColor.DarkBlue | TemperatureColor.BlueSecondary:
                    return Resource.Drawable.carbon_tag_darkblue_blue;
                case TemperatureColor.DarkBlueSecondary:
                case TemperatureColor.DarkBlue:
                case TemperatureColor.DarkBlue | TemperatureColor.DarkBlueSecondary:
                    return Resource.Drawable.carbon_tag_darkblue;
                case TemperatureColor.DarkBlue | TemperatureColor.PurpleSecondary:
                    return Resource.Drawable.carbon_tag_darkblue_purple;
                case TemperatureColor.DarkBlue | TemperatureColor.MediumPurpleSecondary:
                    return Resource.Drawable.carbon_tag_darkblue_mediumpurple;
                case TemperatureColor.DarkBlue | TemperatureColor.OrangeSecondary:
                    return Resource.Drawable.carbon_tag_darkblue_orange;
                case TemperatureColor.Purple | TemperatureColor.BlueSecondary:
                    return Resource.Drawable.carbon_tag_purple_blue;
                case TemperatureColor.Purple | TemperatureColor.DarkBlueSecondary:
                    return Resource.Drawable.carbon_tag_purple_darkblue;
                case TemperatureColor.PurpleSecondary:
                case TemperatureColor.Purple:
                case TemperatureColor.Purple | TemperatureColor.PurpleSecondary:
                    return Resource.Drawable.carbon_tag_purple;
                case TemperatureColor.Purple | TemperatureColor.MediumPurpleSecondary:
                    return Resource.Drawable.carbon_tag_purple_mediumpurple;
                case TemperatureColor.Purple | TemperatureColor.OrangeSecondary:
                    return Resource.Drawable.carbon_tag_purple_orange;
                case TemperatureColor.MediumPurple | TemperatureColor.BlueSecondary:
                    return Resource.Drawable.carbon_tag_mediumpurple_blue;
                case TemperatureColor.MediumPurple | TemperatureColor.DarkBlueSecondary:
                    return Resource.Drawable.carbon_tag_mediumpurple_darkblue;
                case TemperatureColor.MediumPurple | TemperatureColor.PurpleSecondary:
                    return Resource.Drawable.carbon_tag_mediumpurple_purple;
                // Case order inside this group differs from the others, which has no effect, since
                // every label is a distinct constant and only an exact match selects it.
                case TemperatureColor.MediumPurple:
                case TemperatureColor.MediumPurpleSecondary:
                case TemperatureColor.MediumPurple | TemperatureColor.MediumPurpleSecondary:
                    return Resource.Drawable.carbon_tag_mediumpurple;
                case TemperatureColor.MediumPurple | TemperatureColor.OrangeSecondary:
                    return Resource.Drawable.carbon_tag_mediumpurple_orange;
                case TemperatureColor.Orange | TemperatureColor.BlueSecondary:
                    return Resource.Drawable.carbon_tag_orange_blue;
                case TemperatureColor.Orange | TemperatureColor.DarkBlueSecondary:
                    return Resource.Drawable.carbon_tag_orange_darkblue;
                case TemperatureColor.Orange | TemperatureColor.PurpleSecondary:
                    return Resource.Drawable.carbon_tag_orange_purple;
                case TemperatureColor.Orange | TemperatureColor.MediumPurpleSecondary:
                    return Resource.Drawable.carbon_tag_orange_mediumpurple;
                case TemperatureColor.Orange:
                case TemperatureColor.OrangeSecondary:
                case TemperatureColor.Orange | TemperatureColor.OrangeSecondary:
                    return Resource.Drawable.carbon_tag_orange;
                // Grey and any combination not listed fall back to the grey tag.
                default:
                    // Grey appears in no label, so Grey alone or paired with a secondary ends
                    // here, as does any value with extra bits set.
                    return Resource.Drawable.carbon_tag_grey;
            }
        }
    }

    /// <summary>
    /// Hot water on shows orange, off shows blue, and any other state shows grey.
    /// </summary>
    public class DHWStatusToOverrideColorImageConverter : MvxValueConverter<DhwStatus, int>
    {
        /// <summary>
        /// Reuses the same orange and blue tag drawables as the temperature bands, so an on state
        /// looks like an orange band and an off state like a blue one.
        /// </summary>
        protected override int Convert(DhwStatus value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case DhwStatus.On:
                    return Resource.Drawable.carbon_tag_orange;
                case DhwStatus.Off:
                    return Resource.Drawable.carbon_tag_blue;
                default:
                    return Resource.Drawable.carbon_tag_grey;
            }
        }
    }
}
