/*
 * A country's enum value, display name and a postcode pattern held as a regex string.
 */
using RenleTec.WebApi.Models.EMEA.Common.Enums;

namespace RenleTec.WebApi.Models.EMEA.Common.Responses
{
    public class CountryResponse
    {
        public Country Country { get; set; }

        public string CountryName { get; set; }
        public string PostCodeRegex { get; set; }
    }
}
