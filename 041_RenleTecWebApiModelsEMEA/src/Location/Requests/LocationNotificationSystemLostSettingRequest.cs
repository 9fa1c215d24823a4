/*
 * Settings for system-lost notifications; it uses only the inherited Enabled and DelayMinutes.
 */
namespace RenleTec.WebApi.Models.EMEA.Location.Requests
{
    public class LocationNotificationSystemLostSettingRequest:NotificationSettingRequestBase
    {
    }
}
