/*
 * Names one action to run on a notification, of the same enum type the notification response lists
 * as allowed actions.
 */
using System;
using RenleTec.WebApi.Models.EMEA.UserAccount.Enums;
namespace RenleTec.WebApi.Models.EMEA.UserAccount.Requests
{
    public class UserNotificationRequest
    {
        public UserNotificationRequest()
        {
        }
        
        /// <summary>
        /// Notification action to execute.
        /// </summary>
        public NotificationActions? Action { get; set; }
    }
}
