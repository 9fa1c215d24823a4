/*
 * Shared notification fields; both are nullable, unlike in the response base, so either may be
 * omitted.
 */
namespace RenleTec.WebApi.Models.EMEA.Location.Requests
{
    public abstract class NotificationSettingRequestBase
    {
        public bool? Enabled { get; set; }

        public int? DelayMinutes { get; set; }
    }
}
