/*
 * Comm task notification setting, inheriting only nullable Enabled and DelayMinutes.
 */
namespace RenleTec.WebApi.Models.EMEA.Location.Requests
{
	public class LocationNotificationCommTaskSettingRequest : NotificationSettingRequestBase {}
}
