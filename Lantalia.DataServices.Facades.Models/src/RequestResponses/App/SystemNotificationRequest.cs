/*
 * Sends notification settings for a location and user, reusing SystemNotificationResponse as the
 * payload, with a flag that marks a communication-lost-hours request.
 */
using System;
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.App
{
    public class SystemNotificationRequest : AuthorisationTokenBase
	{
		public SystemNotificationRequest () { }

		public String LocationId { get; set; }

		public SystemNotificationResponse Settings { get; set; }

        public Boolean IsCommunicationLostHoursRequest { get; set; }

        public String UserId { get; set; }
	}
}
