/*
 * Gives the Eula version currently required and a list of the Eula versions accepted, each with
 * its date.
 */
using System.Collections.Generic;

namespace RenleTec.WebApi.Models.EMEA.UserAccount.Responses
{
    public class AcceptedEulaResponse
    {
        public long RequiredEulaVersion { get; set; }
        public List<EulaResponse> AcceptedEulas { get; set; }
    }
}
