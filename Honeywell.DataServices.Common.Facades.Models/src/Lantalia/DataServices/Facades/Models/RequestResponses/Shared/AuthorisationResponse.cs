/*
 * Authorisation response that adds user identity and licence-acceptance state to the token fields.
 */
using Honeywell.DataServices.Common.Facades.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Shared
{
    public class AuthorisationResponse:AuthorisationTokenBase
    {
        /// <summary>
        /// Hides the inherited UserId, so code holding this object as AuthorisationTokenBase reads
        /// and writes a separate property.
        /// </summary>
        public string UserId { get; set; }
        public string DisplayName { get; set; }
        public string UserName { get; set; }
        /// <summary>
        /// Nullable, so null stays distinct from false.
        /// </summary>
        public bool? LatestEulaAccepted { get; set; }
    }
}
