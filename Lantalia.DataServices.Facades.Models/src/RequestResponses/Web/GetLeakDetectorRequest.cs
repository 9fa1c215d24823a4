/*
 * Authorised request identifying one leak detector by device id and location id, both strings.
 */
using Honeywell.DataServices.Common.Facades.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    public class GetLeakDetectorRequest : AuthorisationTokenBase
    {
        public string DeviceId { get; set; }

        public string LocationId { get; set; }
    }
}
