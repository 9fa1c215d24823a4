/*
 * Notification email addresses for a location, as a list of strings.
 */
using System.Collections.Generic;

namespace RenleTec.WebApi.Models.EMEA.Location.Requests
{
    public class LocationNotificationEmailsSettingRequest
    {
        public List<string> Emails { get; set; }
    }
}
