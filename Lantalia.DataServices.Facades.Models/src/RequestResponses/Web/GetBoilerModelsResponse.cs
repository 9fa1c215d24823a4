/*
 * Echoes the requested brand and family with model names as strings. Failure is reported through a
 * single Failed flag rather than the error texts the families response uses.
 */
using System.Collections.Generic;
using Honeywell.DataServices.Common.Facades.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    public class GetBoilerModelsResponse : AuthorisationTokenBase
    {
        public string BoilerBrand { get; set; }

        public string BoilerFamily { get; set; }

        public IList<string> Models { get; set; }

        public bool Failed { get; set; }
    }
}
