/*
 * Country-specific address and clock rules expressed as predicates over the Country enum.
 */
using Lantalia.DataServices.Facades.Models.Enums;

namespace Lantalia.App.Core.Helpers
{
    public static class CountryInformationFormatHelper
    {
        /// <summary>
        /// True for every country except ES and UK.
        /// </summary>
        public static bool DaylightSavingTimeFixed(Country country) => country != Country.ES && country != Country.UK;

        /// <summary>
        /// Compares against enum member names, so input must match exactly (for example "UK", not
        /// "uk"). Any other string, including null, returns true. This list has to stay in step
        /// with the enum overload below.
        /// </summary>
        public static bool PostCodeRequired(string item) => 
            item != Country.AU.ToString() &&
            item != Country.BE.ToString() &&
            item != Country.CA.ToString() &&
            item != Country.FI.ToString() &&
            item != Country.NZ.ToString() &&
            item != Country.IT.ToString() &&
            item != Country.NO.ToString() &&
            item != Country.ES.ToString() &&
            item != Country.UK.ToString();

        public static bool PostCodeRequired(Country country) =>
           country != Country.AU &&
           country != Country.BE &&
           country != Country.CA &&
           country != Country.FI &&
           country != Country.NZ &&
           country != Country.IT &&
           country != Country.NO &&
           country != Country.ES &&
           country != Country.UK;

        /// <summary>
        /// AU is also excluded from PostCodeRequired, so it is both not required and optional.
        /// </summary>
        public static bool PostCodeOptional(Country country) => country == Country.AU;

        /// <summary>
        /// Of the countries where a post code is not required, all but BE and CA are excluded again
        /// here, so this is true only for BE and CA.
        /// </summary>
        public static bool PoBoxRequired(Country country) => 
            !PostCodeRequired(country) &&
            !(country == Country.AU || 
            country == Country.IT ||
             country == Country.NZ ||
             country == Country.FI ||
             country == Country.NO ||
             country == Country.ES ||
             country == Country.UK);
    }
}
