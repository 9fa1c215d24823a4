/*
 * Carries a location's notification email addresses as a list of strings.
 */
using System.Collections.Generic;

namespace RenleTec.WebApi.Models.EMEA.Location.Requests
{
    public partial class ChangeLocationNotificationEmailRequest 
    {
        public List<string> Emails { get; set; }
    }
}
