/*
 * Response form of the notification base, with non-nullable Enabled and DelayMinutes.
 */
namespace RenleTec.WebApi.Models.EMEA.Location.Responses
{
    public abstract class NotificationSettingResponseBase
    {
        public bool Enabled { get; set; }

        public int DelayMinutes { get; set; }
    }
}
