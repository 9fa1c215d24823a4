/*
 * Carries the list of notification email addresses.
 */
using System;
using System.Collections.Generic;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.App
{
    public class NotificationInfoResponse
	{
        public NotificationInfoResponse() { }

        public List<String> Emails { get; set; }
	}
}
