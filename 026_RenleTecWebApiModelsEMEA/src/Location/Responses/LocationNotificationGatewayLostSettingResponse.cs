/*
 * Gateway-lost notification setting whose Enabled and DelayMinutes are non-nullable, unlike the
 * request form.
 */
namespace RenleTec.WebApi.Models.EMEA.Location.Responses
{
	public class LocationNotificationGatewayLostSettingResponse : NotificationSettingResponseBase {}
}
