/*
 * Unknown weather gives the placeholder. Any other value looks up a drawable named "icon_small_"
 * plus the lower-case enum name, so Rain finds icon_small_rain. GetIdentifier returns 0 if that
 * drawable is missing.
 */
using System;
using System.Globalization;
using Android.App;
using MvvmCross.Platform.Converters;
using Lantalia.App.Core.Enums;

namespace Lantalia.App.Droid.Converters
{
    public class WeatherToSmallImagePathValueConverter : MvxValueConverter<WeatherType, int>
    {
        protected override int Convert(WeatherType value, Type targetType, object parameter, CultureInfo culture)
        {
            return value == WeatherType.Unknown
                ? Resource.Drawable.ic_placeholder
                : Application.Context.Resources.GetIdentifier("icon_small_" + value.ToString().ToLower(), "drawable", Application.Context.PackageName);
        }
    }
}
