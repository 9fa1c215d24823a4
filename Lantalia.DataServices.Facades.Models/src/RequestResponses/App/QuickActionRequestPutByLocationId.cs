/*
 * Request to apply a QuickActionType at a location given by string id, with an optional next time
 * that is left null when not given.
 */
using System;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.App
{
    public class QuickActionRequestPutByLocationId : AuthorisationTokenBase
	{
        public QuickActionRequestPutByLocationId () {}

		public String LocationId { get; set; }

        public QuickActionType QuickAction { get; set; }

        public DateTime? QuickActionNextTime { get; set; }
	}
}
