/*
 * Shows a postcode only for countries where CountryPostcodeFormat.PostCodeRequired is true for the
 * enum name. Otherwise it shows an empty string. Text is upper-cased, so "ab1 2cd" shows as "AB1
 * 2CD".
 */
using MvvmCross.Platform.Converters;
using System;
using Lantalia.DataServices.Facades.Models.Enums;
using Jallavik.Localisation;

namespace Lantalia.App.Core.Converters
{
    public class CountryIERemoveValueConverter : MvxValueConverter<Tuple<string, Country>, string>
    {
        /// <summary>
        /// Set by each Convert call and paired with edited text in ConvertBack. Convert must run
        /// first, or the Country default is returned.
        /// </summary>
        private Country _countryCode;

        public CountryIERemoveValueConverter()
        { }

        protected override string Convert(Tuple<string, Country> value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            _countryCode = value.Item2;
            // Null, empty or a lone "." become empty before the ToUpper call on the next line.
            var cleanString = CountryPostcodeFormat.PostCodeRequired(value.Item2.ToString()) && (string.IsNullOrEmpty(value.Item1) || value.Item1 == ".") ? string.Empty : value.Item1;
            return CountryPostcodeFormat.PostCodeRequired(value.Item2.ToString()) ? cleanString.ToUpper() : string.Empty;
        }

        protected override Tuple<string, Country> ConvertBack(string value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return new Tuple<string, Country>(value, _countryCode);
        }
    }
}
