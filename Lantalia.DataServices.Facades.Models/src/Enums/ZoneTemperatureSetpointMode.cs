/*
 * Setpoint modes for a zone; FollowSchedule is zero and the default.
 */
namespace Lantalia.DataServices.Facades.Models.Enums
{
    public enum ZoneTemperatureSetpointMode
    {
        FollowSchedule,
        PermanentOverride,
        TemporaryOverride
    }
}
