/*
 * Request, derived from AuthorisationTokenBase, carrying the user id for the hot-water dropdown.
 */
using System;
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    public class HotwaterDropdownRequest : AuthorisationTokenBase
	{
        public HotwaterDropdownRequest() { }

        public String UserId { get; set; }
	}
}
