/*
 * Turns a pair of strings into a bool: true when CountryPostcodeFormat.PostCodeRequired accepts
 * the second item as a country code. The first item is never read.
 */
using MvvmCross.Platform.Converters;
using System;
using Jallavik.Localisation;

namespace Lantalia.App.Core.Converters
{
    public class CountryIEHidePostCodeValueConverter : MvxValueConverter<Tuple<string, string>, bool>
    {
        private string _countryCode;

        public CountryIEHidePostCodeValueConverter()
        {

        }

        protected override bool Convert(Tuple<string, string> value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            _countryCode = value.Item2;
            return CountryPostcodeFormat.PostCodeRequired(value.Item2) ? true : false;
        }
    }
}
