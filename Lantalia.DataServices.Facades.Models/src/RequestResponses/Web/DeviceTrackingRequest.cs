/*
 * Authorised request carrying a numeric device id and an on or off tracking flag.
 */
using Honeywell.DataServices.Common.Facades.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    public class DeviceTrackingRequest : AuthorisationTokenBase
    {
        public int DeviceId { get; set; }

        public bool IsEnabled { get; set; }
    }
}
