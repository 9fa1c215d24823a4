using Honeywell.DataServices.Common.Facades.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Shared
{
    /// <summary>
    /// Both flags default to false, so a missing value reads as no consent.
    /// </summary>
    public class GetMarketingPreferenceResponse : AuthorisationTokenBase
    {
        /// <summary>
        /// Whether the user has consented to provide marketing related communications.
        /// </summary>
        public bool MarketingCommunicationAllowed { get; set; }

        /// <summary>
        /// Whether the user has consented to allow sending of their personal information to third parties.
        /// </summary>
        public bool PersonalInformationThirdParties { get; set; }
    }
}
