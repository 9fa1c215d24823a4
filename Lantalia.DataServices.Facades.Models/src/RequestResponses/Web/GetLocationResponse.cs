/*
 * Returns a location with its notification emails, gateways and security system; each is null
 * until assigned.
 */
using System.Collections.Generic;
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    public class GetLocationResponse : AuthorisationTokenBase
    {
        public IEnumerable<string> NotificationEmails { get; set; }
        public LocationItemModel Location { get; set; }
        public IEnumerable<Gateway> Gateways { get; set; }
        public SecuritySystem SecuritySystem { get; set; }
    }
}
