/*
 * Returns a location's notification emails and Gateway. Unlike the request types, it does not
 * inherit AuthorisationTokenBase.
 */
using System.Collections.Generic;
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    public class GetComfortResponse
    {
        public IEnumerable<string> NotificationEmails{ get; set; }

        public Gateway Gateway{ get; set; }
    }
}
