/*
 * Says whether hot water follows its schedule or a permanent or temporary override.
 */
namespace Lantalia.DataServices.Facades.Models.Enums
{
    public enum HotWaterSetpointMode
    {
        FollowSchedule = 0,
        PermanentOverride = 1,
        TemporaryOverride = 2
    }
}
