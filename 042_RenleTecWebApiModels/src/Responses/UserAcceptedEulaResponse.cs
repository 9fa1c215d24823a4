/*
 * Response pairing the latest EULA version number with the list of accepted EULAs.
 */
using System.Collections.Generic;

namespace RenleTec.WebApi.Models.Responses
{
    public class UserAcceptedEulaResponse
    {
        public long LatestEulaVersion { get; set; }

        public List<UserEulaResponse> AcceptedEulas { get; set; }
    }
}
