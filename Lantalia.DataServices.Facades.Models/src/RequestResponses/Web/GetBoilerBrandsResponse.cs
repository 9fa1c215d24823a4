/*
 * Authorised response listing boiler brands as plain strings, without ids or families.
 */
using System.Collections.Generic;
using Honeywell.DataServices.Common.Facades.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    public class GetBoilerBrandsResponse : AuthorisationTokenBase
    {
        public IList<string> BoilerBrands { get; set; }
    }
}
