/*
 * Decides per country whether a postcode must be entered and whether a PO box should be asked for
 * instead. Both PostCodeRequired overloads use the same nine-country list of countries whose
 * postcode is optional; one matches the enum's name as a string and the other matches the enum
 * value. PoBoxRequired builds on the enum overload.
 */
using Lantalia.DataServices.Facades.Models.Enums;

namespace Jallavik.Localisation
{
    public static class CountryPostcodeFormat
    {
        /// <summary>
        /// Matching compares against the enum member's name, so item must be that exact,
        /// case-sensitive name, e.g. "CzechRepublic" rather than "Czech Republic"; any unmatched
        /// string, including null, counts as requiring a postcode.
        /// </summary>
        public static bool PostCodeRequired(string item)
        {
            var postcodeFormatOptional = Country.Austria.ToString() == item ||
               Country.Bahrain.ToString() == item ||
               Country.Ireland.ToString() == item ||
               Country.CzechRepublic.ToString() == item ||
               Country.Hungary.ToString() == item ||
               Country.Poland.ToString() == item ||
               Country.Romania.ToString() == item ||
			   Country.Turkey.ToString() == item ||
               Country.Slovakia.ToString() == item;
            
            return !postcodeFormatOptional;
        }

        public static bool PostCodeRequired(Country country)
        {
            bool postcodeFormatOptional =
                Country.Austria==country ||
                   Country.Bahrain==country ||
                   Country.Ireland==country ||
                   Country.CzechRepublic==country ||
                   Country.Hungary==country ||
                   Country.Poland==country ||
                   Country.Romania==country ||
			       Country.Turkey==country ||
                   Country.Slovakia==country;


            return !postcodeFormatOptional;
        }

        /// <summary>
        /// True only for a country in the optional-postcode list that is not in the inner list
        /// below, which of the nine leaves Bahrain and Ireland; every country that requires a
        /// postcode gets false.
        /// </summary>
        public static bool PoBoxRequired(Country country){
            if (!CountryPostcodeFormat.PostCodeRequired(country))
            {
           
                if (Country.Austria == country ||
               Country.Poland == country ||
               Country.Hungary == country ||
               Country.CzechRepublic == country ||
               Country.Romania == country ||
               Country.Turkey == country ||
                Country.Slovakia == country)
                {
            
                    return false;
                }
                else
                {
                    return true;
                }
            }
            
            return false;
        }
    }
}
