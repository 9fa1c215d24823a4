/*
 * View data for granting a contractor remote access. It holds the contractor's address, link and
 * id, the invitation key, the boiler catalogue and the candidate locations.
 */
using System.Collections.Generic;
using Honeywell.DataServices.Common.Facades.Models;
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    public class GetGrantRemoteAccessViewModelResponse : AuthorisationTokenBase
    {
        public bool IsEditing { get; set; }

        public string ContractorDisplayName { get; set; }

        public string ContractorStreetAddress { get; set; }

        public string ContractorCityName { get; set; }

        public string ContractorPostcode { get; set; }

        public string ContractorUrl { get; set; }

        public string InvitationKey { get; set; }

        public string ContractorId { get; set; }

        /// <summary>
        /// BoilerBrand resolves to the type in this namespace, not the one nested in
        /// GetBoilerBrandFamiliesModelsResponse, so the families list of each brand starts null.
        /// </summary>
        public IList<BoilerBrand> BoilerBrands { get; set; }

        /// <summary>
        /// Only BoilerBrands is initialised here, and Locations stays null until it is assigned.
        /// </summary>
        public GetGrantRemoteAccessViewModelResponse()
        {
            BoilerBrands = new List<BoilerBrand>();
        }

        public List<RemoteAccessLocationModel> Locations { get; set; }
    }
}
