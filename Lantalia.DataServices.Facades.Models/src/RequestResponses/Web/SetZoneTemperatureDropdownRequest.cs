/*
 * Request for zone temperature dropdown entries, given by user id and HeatingSystemType, with the
 * same fields as the quick action locations dropdown request.
 */
using System;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    public class SetZoneTemperatureDropdownRequest : AuthorisationTokenBase
	{
        public SetZoneTemperatureDropdownRequest() { }

        public String UserId { get; set; }

        public HeatingSystemType HeatingSystemType { get; set; }
	}
}
