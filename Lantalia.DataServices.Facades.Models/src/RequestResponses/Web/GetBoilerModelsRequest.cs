/*
 * Authorised request naming a brand and a family, both as strings, to select models.
 */
using Honeywell.DataServices.Common.Facades.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    public class GetBoilerModelsRequest : AuthorisationTokenBase
    {
        public string BoilerBrand { get; set; }

        public string BoilerFamily { get; set; }
    }
}
