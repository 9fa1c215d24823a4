/*
 * Unknown weather gives the placeholder. Any other value looks up a drawable named "icon_" plus
 * the lower-case enum name, so a member named Rain finds icon_rain. GetIdentifier returns 0 when
 * no such drawable exists.
 */
using System;
using System.Globalization;
using Android.App;
using MvvmCross.Platform.Converters;
using Lantalia.App.Core.Enums;

namespace Lantalia.App.Droid.Converters
{
    public class WeatherToImagePathValueConverter : MvxValueConverter<WeatherType, int>
    {
        protected override int Convert(WeatherType value, Type targetType, object parameter, CultureInfo culture)
        {
            return value == WeatherType.Unknown
                       ? Resource.Drawable.ic_placeholder
                       : Application.Context.Resources.GetIdentifier("icon_" + value.ToString().ToLower(), "drawable", Application.Context.PackageName);
        }
    }
}
