/*
 * Turns a Country value into display text for one-way bindings and defines no ConvertBack, so
 * edits in the view are not turned back into a Country.
 */
using System;
using Jallavik.Localisation;
using MvvmCross.Platform.Converters;
using Lantalia.DataServices.Facades.Models.Enums;

namespace Lantalia.App.Core.Converters
{
    /// <summary>
    /// Display text comes from GetEnumDisplay; the culture argument is not used.
    /// </summary>
    public class CountryCodeToNameValueConverter : MvxValueConverter<Country, string>
    {
        private Country _country;
        public CountryCodeToNameValueConverter()
        {

        }

        protected override string Convert(Country value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var result = "";
            // The empty starting value is replaced by whatever GetEnumDisplay returns for this
            // country.
            result = value.GetEnumDisplay();

            return result;
        }
    }
}
