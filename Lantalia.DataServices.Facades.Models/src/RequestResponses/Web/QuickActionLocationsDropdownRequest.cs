/*
 * Request, derived from AuthorisationTokenBase, for quick action location dropdown entries, given
 * by user id and HeatingSystemType.
 */
using System;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    public class QuickActionLocationsDropdownRequest : AuthorisationTokenBase
	{
        public QuickActionLocationsDropdownRequest() { }

        public String UserId { get; set; }

        public HeatingSystemType HeatingSystemType { get; set; }
	}
}
