/*
 * Maps a Country to its position in a sorted list of country names, and a picked position back to
 * a Country. Convert looks the name up in the supplied dictionary by the enum's ToString text.
 * ConvertBack compares against localized "Country" + enum name strings, so the round trip holds
 * only when both give the same names.
 */
using System;
using Jallavik.Localisation;
using MvvmCross.Platform.Converters;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using Lantalia.DataServices.Facades.Models.Enums;

namespace Lantalia.App.Core.Converters
{
    public class CountryCodeToIndexValueConverter : MvxValueConverter<Country, int>
    {
        private IDictionary<string,string> _countries;
        private List<string> _countryNames;
        public CountryCodeToIndexValueConverter(IDictionary<string,string> countries)
        {
            _countries = countries;
            // Names are sorted, so {GB: "United Kingdom", X: "France"} gives ["France", "United
            // Kingdom"] and GB converts to 1.
            _countryNames = _countries.Select(x => x.Value).OrderBy(x => x).ToList();

        }

        protected override int Convert(Country value, Type targetType, object parameter, CultureInfo culture)
        {
            string countryValue = "";
            int returnIndex = 0;
            // A code missing from the dictionary leaves the index at 0, which selects the first
            // name.
            if(_countries.TryGetValue(value.ToString(), out countryValue))
            {
                returnIndex = _countryNames.FindIndex(x => x == countryValue);
            }
            return returnIndex;
        }

        protected override Country ConvertBack(int value, Type targetType, object parameter, CultureInfo culture)
        {
            // A negative index skips nothing and so picks the first name. An index past the end
            // gives null, which matches nothing and falls through to GB.
            var selectedCountry = _countryNames.Skip(value).FirstOrDefault();
            foreach (int key in Enum.GetValues(typeof(Country)))
            {
                string thisCountry = LanguageExtensions.Local("Country" + ((Country)key).ToString());
                if (thisCountry.Equals(selectedCountry))
                {
                    return (Country)key;
                }
            }
            return Country.GB;
        }
    }
}
