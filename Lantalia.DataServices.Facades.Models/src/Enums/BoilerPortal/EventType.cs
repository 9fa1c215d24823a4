/*
 * Event categories, each tagged through EnumDisplay with a spaced, human-readable label.
 */
namespace Lantalia.DataServices.Facades.Models.Enums.BoilerPortal
{
    public enum EventType
    {
        [EnumDisplay("Service Record")]
        ServiceRecord,
        [EnumDisplay("Analytics Result")]
        AnalyticsResult,
        [EnumDisplay("Raw Alert")]
        RawAlert,
    }
}
