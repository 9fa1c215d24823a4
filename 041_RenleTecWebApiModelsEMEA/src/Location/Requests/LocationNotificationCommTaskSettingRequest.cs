/*
 * Settings for comm task failure notifications; it adds nothing to the inherited Enabled and
 * DelayMinutes.
 */
namespace RenleTec.WebApi.Models.EMEA.Location.Requests
{
    public class LocationNotificationCommTaskSettingRequest : NotificationSettingRequestBase
    {
    }
}
