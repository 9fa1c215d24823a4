/*
 * Gives the same minute-based duration text as its base converter, upper-cased in every case,
 * including the unavailable message.
 */
using System;
using System.Globalization;

namespace Lantalia.App.Droid.Converters
{
    public class AlertMinuteDurationUpperValueConverter : AlertMinuteDurationValueConverter
    {
        protected override string Convert(int value, Type targetType, object parameter, CultureInfo culture)
            => base.Convert(value, targetType, parameter, culture).ToUpper();
    }
}
