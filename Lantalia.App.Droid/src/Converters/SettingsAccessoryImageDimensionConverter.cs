/*
 * Gives a size of 40 when the flag is true and 18 when it is false.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Lantalia.App.Droid.Converters
{
    public class SettingsAccessoryImageDimensionConverter : MvxValueConverter<bool, float>
    {
        protected override float Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return value ? 40 : 18;
        }
    }
}
