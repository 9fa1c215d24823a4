/*
 * Requests one NotificationActions action on a user notification; nullable, so it can be absent.
 */
using RenleTec.WebApi.Models.EMEA.UserAccount.Enums;

namespace RenleTec.WebApi.Models.EMEA.UserAccount.Requests
{
    public class UserNotificationRequest
    {
        public NotificationActions? Action { get; set; }
    }
}
