/*
 * Maps a Language enum value to a culture string.
 */
using RenleTec.WebApi.Models.EMEA.Common.Enums;

namespace RenleTec.WebApi.Models.EMEA.Common.Responses
{
    public class LanguageResponse
    {
        public Language LanguageId { get; set; }

        public string Culture { get; set; }
    }
}
