/*
 * One user notification: id, event type and time, status, the actions allowed on it, and EventData
 * as a raw string whose format this type does not fix.
 */
using System.Collections.Generic;
using RenleTec.WebApi.Models.EMEA.UserAccount.Enums;

namespace RenleTec.WebApi.Models.EMEA.UserAccount.Responses
{
    public class UserNotificationResponse
    {
        public string Id { get; set; }

        public NotificationEventType EventType { get; set; }

        public System.DateTime EventTime { get; set; }

        public NotificationStatus Status { get; set; }

        public List<NotificationActions> AllowedActions { get; set; }

        public string EventData { get; set; }
    }
}
