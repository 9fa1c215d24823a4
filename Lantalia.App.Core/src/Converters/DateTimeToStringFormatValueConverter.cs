using MvvmCross.Platform.Converters;
using System;
using System.Globalization;

namespace Lantalia.App.Core.Converters
{
    public class DateTimeToStringFormatValueConverter : MvxValueConverter<DateTime, string>
    {
        protected override string Convert(DateTime dateTime, Type targetType, object parameter, CultureInfo culture)
        {
            // The format is fixed and ignores the culture argument; "HH" is the 24-hour clock,
            // so 14:05 shows as 14:05.
            return dateTime.ToString("dd/MM/yy HH:mm");
        }
    }
}
