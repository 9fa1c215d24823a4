using System.Collections.Generic;
namespace RenleTec.WebApi.Models.EMEA.UserAccount.Responses
{
    /// <summary>
    /// The EULA version that is required, together with the versions the user has accepted.
    /// </summary>
    public class AcceptedEulaResponse
    {
        public AcceptedEulaResponse()
        {
        }
        
        /// <summary>
        /// Eula version.
        /// </summary>
        public long RequiredEulaVersion { get; set; }
        
        /// <summary>
        /// List of accepted eulas.
        /// </summary>
        public List<EulaResponse> AcceptedEulas { get; set; }
    }
}
