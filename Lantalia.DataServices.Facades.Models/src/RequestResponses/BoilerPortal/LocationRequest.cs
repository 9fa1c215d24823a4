/*
 * Selects one location by Id.
 */
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.BoilerPortal
{
    public class LocationRequest : AuthorisationTokenBase
    {
        public string Id { get; set; }
    }
}
