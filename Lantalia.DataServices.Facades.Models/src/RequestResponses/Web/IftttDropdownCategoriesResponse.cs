/*
 * Response, derived from AuthorisationTokenBase, that carries IftttDropdownCategory entries from
 * the Shared namespace as its dropdown options.
 */
using System.Collections.Generic;
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Models.RequestResponses.Shared;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    public class IftttDropdownCategoriesResponse : AuthorisationTokenBase
	{
        public IftttDropdownCategoriesResponse() { }

        public IEnumerable<IftttDropdownCategory> DropdownOptions { get; set; }
	}
}
