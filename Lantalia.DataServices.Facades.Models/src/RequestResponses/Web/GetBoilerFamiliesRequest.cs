/*
 * Authorised request naming one boiler brand as a string to look up its families.
 */
using Honeywell.DataServices.Common.Facades.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    public class GetBoilerFamiliesRequest : AuthorisationTokenBase
    {
        public string BoilerBrand { get; set; }
    }
}
