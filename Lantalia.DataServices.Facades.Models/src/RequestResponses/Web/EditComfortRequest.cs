/*
 * Authorised request carrying a location id with its notification email list and a Gateway, the
 * same two values GetComfortResponse returns.
 */
using System.Collections.Generic;
using Honeywell.DataServices.Common.Facades.Models;
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    public class EditComfortRequest : AuthorisationTokenBase
    {
        public string LocationId { get; set; }

        public IEnumerable<string> NotificationEmails { get; set; }

        public Gateway Gateway { get; set; }
    }
}
