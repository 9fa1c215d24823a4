/*
 * Request for all boiler data, derived from AuthorisationTokenBase and identified by gateway,
 * location and contractor string ids.
 */
using System;
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.BoilerPortal
{
    public class BoilerAllDataRequest : AuthorisationTokenBase
    {
        public BoilerAllDataRequest()
        { }

        public String GatewayId { get; set; }

        public String LocationId { get; set; }

        public String ContractorId { get; set; }
    }
}
