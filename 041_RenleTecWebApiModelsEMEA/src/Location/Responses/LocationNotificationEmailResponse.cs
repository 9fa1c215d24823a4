/*
 * Wraps an Emails list of strings as a standalone response body.
 */
using System.Collections.Generic;

namespace RenleTec.WebApi.Models.EMEA.Location.Responses
{
    public class LocationNotificationEmailResponse
    {
        public List<string> Emails { get; set; }
    }
}
