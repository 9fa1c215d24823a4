/*
 * Echoes the requested brand along with its family names as strings. It also has two text fields,
 * one for a server error and one for a forbidden error.
 */
using System.Collections.Generic;
using Honeywell.DataServices.Common.Facades.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    public class GetBoilerFamiliesResponse : AuthorisationTokenBase
    {
        public string BoilerBrand { get; set; }

        public IList<string> Families { get; set; }
        public string ServerError { get; set; }
        public string ForbiddenError { get; set; }
    }
}
