/*
 * Both DateTime.MinValue and exactly midnight on 1 January 2000 show the localized
 * "GenericSelectText". Any other date shows as day and short month, e.g. 05 Mar.
 */
using System;
using MvvmCross.Platform.Converters;
using Jallavik.Localisation;

namespace Lantalia.App.Core.Converters
{
    public class DateToTimeStringUntilValueConverter : MvxValueConverter<DateTime,string>
    {
        public DateToTimeStringUntilValueConverter()
        {
            
        }

        protected override string Convert(DateTime value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == DateTime.MinValue || value.Equals(new DateTime(2000, 1, 1)))
            { 
                return LanguageExtensions.Local("GenericSelectText");
            }

			return value.ToString("dd MMM");
        }
    }
}
