/*
 * Authorised request carrying only the string id of one location.
 */
using Honeywell.DataServices.Common.Facades.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    public class GetComfortRequest : AuthorisationTokenBase
    {
        public string LocationId { get; set; }
    }
}
