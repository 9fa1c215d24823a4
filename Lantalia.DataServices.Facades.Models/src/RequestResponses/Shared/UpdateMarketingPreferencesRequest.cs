using Honeywell.DataServices.Common.Facades.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Shared
{
    /// <summary>
    /// Both flags are sent together; a field left out becomes false and withdraws that consent.
    /// </summary>
    public class UpdateMarketingPreferencesRequest : AuthorisationTokenBase
    {
        /// <summary>
        /// The user consents to provide marketing related communications.
        /// </summary>
        public bool MarketingCommunicationAllowed { get; set; }

        /// <summary>
        /// The user consents to allow sending of their personal information to third parties.
        /// </summary>
        public bool PersonalInformationThirdParties { get; set; }
    }
}
