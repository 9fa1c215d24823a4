/*
 * Adds nothing to NotificationSettingResponseBase; it is the type of CommTaskFailures in
 * LocationNotificationSettingResponse.
 */
namespace RenleTec.WebApi.Models.EMEA.Location.Responses
{
    public class LocationNotificationCommTaskSettingResponse : NotificationSettingResponseBase
    {
    }
}
