using MvvmCross.Platform.Converters;
using System;
using System.Globalization;

namespace Lantalia.App.Core.Converters
{
    public class DateTimeToStringFormatValueConverter : MvxValueConverter<DateTime, string>
    {
        protected override string Convert(DateTime dateTime, Type targetType, object parameter, CultureInfo culture)
        {
            // The format is fixed and ignores the culture argument; "hh" is the 12-hour clock with
            // no AM/PM marker, so 14:05 shows as 02:05.
            return dateTime.ToString("dd/MM/yy hh:mm");
        }
    }
}
