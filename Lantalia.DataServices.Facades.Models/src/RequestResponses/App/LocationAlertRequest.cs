/*
 * Request, derived from AuthorisationTokenBase, that names a location by string id to get its
 * alerts.
 */
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.App
{
    public class LocationAlertRequest : AuthorisationTokenBase
    {
        public LocationAlertRequest() { }
       
        public string LocationId { get; set; }
    }
}
