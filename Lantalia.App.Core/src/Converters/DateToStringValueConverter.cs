/*
 * Formats a DateTime as its time of day only, dropping the date, for one-way display bindings; the
 * fixed format ignores the culture argument.
 */
using System;
using MvvmCross.Platform.Converters;
using Jallavik.Localisation;

namespace Lantalia.App.Core.Converters
{
    public class DateToStringValueConverter : MvxValueConverter<DateTime,string>
    {
        public DateToStringValueConverter()
        {
            
        }

        protected override string Convert(DateTime date, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // 24-hour clock with leading zeros, e.g. 09:05.
            return date.ToString("HH:mm");
        }
    }
}
