/*
 * Same shape as the location variant, but it targets a system by string id and adds a Permanent
 * flag beside the optional next time.
 */
using System;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.App
{
    public class QuickActionRequestPutBySystemId : AuthorisationTokenBase
	{
        public QuickActionRequestPutBySystemId () {}

		public String SystemId { get; set; }

        public QuickActionType QuickAction { get; set; }

        public DateTime? QuickActionNextTime { get; set; }
        public Boolean Permanent { get; set; }

	}
}
