/*
 * Formats a DateTime as a 24-hour time with no leading zero on the hour and two-digit minutes, so
 * 21:05 keeps 21 and 9:05 shows 9.
 */
using System;
using MvvmCross.Platform.Converters;

namespace Lantalia.App.Core.Converters
{
    public class DateToTimeStringConverter : MvxValueConverter<DateTime,string>
    {
        public DateToTimeStringConverter()
        {
            
        }

        protected override string Convert(DateTime value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value.ToString("H:mm");
        }
    }
}
