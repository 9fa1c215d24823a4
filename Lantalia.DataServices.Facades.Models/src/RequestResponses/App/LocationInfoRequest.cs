/*
 * Asks for one location's information, carrying the token from AuthorisationTokenBase and an
 * IsOwned flag.
 */
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.App
{
    public class LocationInfoRequest : AuthorisationTokenBase
    {
        public string LocationId { get; set; }
        public bool IsOwned { get; set; }
    }
}
