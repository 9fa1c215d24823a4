/*
 * Authorised request saving the locations a contractor may access, with optional boiler metadata
 * keyed by location id.
 */
using System.Collections.Generic;
using Honeywell.DataServices.Common.Facades.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    public class SaveRemoteAccessSettingsRequest : AuthorisationTokenBase
    {
        public string ContractorId { get; set; }

        public IEnumerable<string> LocationIds { get; set; }

        /// <summary>
        /// Keys are location id strings matching entries in LocationIds.
        /// </summary>
        public Dictionary<string, RemoteAccessMetadataModel> LocationsMetadata { get; set; }
    }

    public class RemoteAccessMetadataModel
    {
        public string BoilerModelId { get; set; }

        public string BoilerBrandId { get; set; }

        public string BoilerFamilyId { get; set; }
        
        public string SerialNumber { get; set; }

        /// <summary>
        /// InstallYear is a string here, whereas RemoteAccessLocationModel holds it as a nullable
        /// DateTime.
        /// </summary>
        public string InstallYear { get; set; }

        public bool HasBoiler { get; set; }
    }
}
