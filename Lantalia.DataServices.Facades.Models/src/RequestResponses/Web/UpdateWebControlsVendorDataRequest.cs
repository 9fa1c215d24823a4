/*
 * Authorised request wrapping one WebControlsSubscriptionVendorData. That object holds a
 * transaction id and optional subscription end and last advertise dates.
 */
using Honeywell.DataServices.Common.Facades.Models;
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    public class UpdateWebControlsVendorDataRequest : AuthorisationTokenBase
    {
        public WebControlsSubscriptionVendorData WebControlSubscriptionData { get; set; }
    }
}
