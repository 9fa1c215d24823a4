/*
 * Gives 16 for strings of 12 or more characters and 18 otherwise. A null string makes the
 * comparison false, so it gets 18.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Lantalia.App.Droid.Converters
{
    public class TextSizeConverter : MvxValueConverter<string, int>
    {
        protected override int Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            return value?.Length >= 12 ? 16 : 18;
        }
    }
}
