/*
 * Describes one location row offered for remote access sharing. It holds the row's selection
 * state, its address, whether it is already shared and with which contractor name, and its boiler
 * details.
 */
using System;
using RenleTec.WebApi.Models.EMEA.Location.Enums;

namespace Lantalia.DataServices.Facades.Models.Models
{
    public class RemoteAccessLocationModel
    {
        public bool IsSelected { get; set; }

        public string LocationId { get; set; }

        public LocationType LocationType { get; set; }

        public string LocationName { get; set; }

        public string LocationStreetAddress { get; set; }

        public string LocationCity { get; set; }

        public string LocationPostcode { get; set; }

        /// <summary>
        /// InstallYear is held as a nullable DateTime here, while SaveRemoteAccessSettingsRequest
        /// carries it as a string, so a conversion is needed between the two.
        /// </summary>
        public DateTime? InstallYear { get; set; }

        public string SerialNumber { get; set; }

        public string BoilerModelId { get; set; }

        public string BoilerBrandId { get; set; }

        public bool IsAlreadySharedElsewhere { get; set; }

        public string SharedWithContractorName { get; set; }

        public bool HasBoiler { get; set; }

        public string BoilerFamilyId { get; set; }
    }
}
