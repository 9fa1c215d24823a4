/*
 * Empty subclass of NotificationSettingResponseBase, used as the type of ThermostatAlerts in
 * LocationNotificationSettingResponse.
 */
namespace RenleTec.WebApi.Models.EMEA.Location.Responses
{
    public class LocationNotificationThermostatAlertsSettingResponse : NotificationSettingResponseBase
    {
    }
}
