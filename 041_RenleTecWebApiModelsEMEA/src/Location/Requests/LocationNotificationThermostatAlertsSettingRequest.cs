/*
 * Settings for thermostat alert notifications; it uses only the inherited Enabled and
 * DelayMinutes.
 */
namespace RenleTec.WebApi.Models.EMEA.Location.Requests
{
    public class LocationNotificationThermostatAlertsSettingRequest:NotificationSettingRequestBase
    {
    }
}
