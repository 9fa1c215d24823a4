/*
 * Returns the user's info and a list of time zones for adding a location; both start null.
 */
using System.Collections.Generic;
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Models.RequestResponses.Shared;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    public class GetAddLocationInformationResponse : AuthorisationTokenBase
    {
        public GetUserInfoResponse UserInfo { get; set; }
        public List<TimeZoneItemModel> TimeZones { get; set; }
    }
}
