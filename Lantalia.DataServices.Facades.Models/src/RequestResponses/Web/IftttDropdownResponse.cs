/*
 * Response, derived from AuthorisationTokenBase, that carries a sequence of IftttDropdownOption
 * entries as its dropdown options.
 */
using System.Collections.Generic;
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Models.RequestResponses.Shared;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    public class IftttDropdownResponse : AuthorisationTokenBase
	{
        public IftttDropdownResponse() { }

        public IEnumerable<IftttDropdownOption> DropdownOptions { get; set; }
	}
}
