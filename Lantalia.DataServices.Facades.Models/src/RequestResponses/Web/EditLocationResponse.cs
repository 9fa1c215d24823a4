/*
 * Returns a location with its notification emails and a list of time zones; each is null until
 * assigned.
 */
using System.Collections.Generic;
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    public class EditLocationResponse : AuthorisationTokenBase
    {
        public IEnumerable<string> NotificationEmails { get; set; }
        public LocationItemModel Location { get; set; }
        public IEnumerable<TimeZoneItemModel> TimeZones { get; set; }
    }
}
