using System;
using System.Collections.Generic;
using RenleTec.WebApi.Models.EMEA.UserAccount.Enums;
namespace RenleTec.WebApi.Models.EMEA.UserAccount.Responses
{
    /// <summary>
    /// A user notification. AllowedActions lists the only values worth sending in a
    /// UserNotificationRequest.
    /// </summary>
    public class UserNotificationResponse
    {
        public UserNotificationResponse()
        {
        }
                
        /// <summary>
        /// Notification Id.
        /// </summary>        
        public string Id { get; set; }

        /// <summary>
        /// Type of notification.
        /// </summary>
        public NotificationEventType EventType { get; set; }

        /// <summary>
        /// Time when notification was generated. 
        /// </summary>
        public DateTime EventTime { get; set; }

        /// <summary>
        /// Current state of notification.
        /// </summary>        
        public NotificationStatus Status { get; set; }

        /// <summary>
        /// Actions that can be executed on notification.
        /// </summary>
        public List<NotificationActions> AllowedActions { get; set; }

        /// <summary>
        /// Notification data. Data is constructed for specific event type.
        /// </summary>
        public string EventData {get; set; }
    }
}
