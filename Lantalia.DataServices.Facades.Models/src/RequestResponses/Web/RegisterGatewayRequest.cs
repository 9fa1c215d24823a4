/*
 * Registers a gateway to a location by its MAC id and a Crc string.
 */
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    public class RegisterGatewayRequest : AuthorisationTokenBase
    {
        public string LocationId { get; set; }
        public string MacId { get; set; }
        public string Crc { get; set; }
    }
}
