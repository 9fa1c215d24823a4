/*
 * Formats a date as 24-hour time with seconds, such as 14:05:09. It ignores the culture argument
 * and uses the current culture instead.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Lantalia.App.Core.Converters
{
    public class DateToTimeWithSecondsStringConverter : MvxValueConverter<DateTime, string>
    {
        protected override string Convert(DateTime value, Type targetType, object parameter, CultureInfo culture)
        {
            return value.ToString("HH:mm:ss");
        }
    }
}
