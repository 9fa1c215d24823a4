/*
 * Pairs a Country enum value with its display name and a PostCodeRegex string.
 */
using RenleTec.WebApi.Models.EMEA.Common.Enums;

namespace RenleTec.WebApi.Models.EMEA.Common.Responses
{
	public class CountryResponse
	{
		public CountryResponse() { }

		public Enums.Country Country { get; set; }

		public string CountryName { get; set; }

		public string PostCodeRegex { get; set; }

	}
}
