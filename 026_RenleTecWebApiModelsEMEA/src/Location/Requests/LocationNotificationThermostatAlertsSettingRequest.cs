/*
 * Thermostat alert notification setting; all its members come from NotificationSettingRequestBase.
 */
namespace RenleTec.WebApi.Models.EMEA.Location.Requests
{
	public class LocationNotificationThermostatAlertsSettingRequest : NotificationSettingRequestBase {}
}
