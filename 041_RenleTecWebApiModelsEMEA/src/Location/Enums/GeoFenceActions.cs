/*
 * Two implicitly numbered actions: SystemModeAway is 0 and SystemModeEco is 1.
 */
namespace RenleTec.WebApi.Models.EMEA.Location.Enums
{
    public enum GeoFenceActions
    {
        SystemModeAway,
        SystemModeEco
    }
}
