/*
 * Request, derived from AuthorisationTokenBase, to set the FanMode of one zone. The mode is not
 * nullable here, unlike in schedule switch points.
 */
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.App
{
    public class ZoneFanModeUpdateRequest : AuthorisationTokenBase
    {
        public ZoneFanModeUpdateRequest() { }

        public string ZoneId { get; set; }

        public FanMode FanMode { get; set; }
    }
}
