/*
 * Pairs a Language enum value with a culture string.
 */
namespace RenleTec.WebApi.Models.EMEA.Common.Responses
{

	public class LanguageResponse
	{
		public LanguageResponse()
		{

		}

        public Enums.Language LanguageId { get; set; }

        public string Culture { get; set; }
	}
}
