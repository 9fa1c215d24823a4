/*
 * Lists the heating system modes, each pinned to an explicit value from 0 (Auto) to 9
 * (EmergencyHeat).
 */
namespace Lantalia.DataServices.Facades.Models.Enums
{
    public enum HeatingSystemMode
    {
        Auto = 0,
        HeatingOff = 1,
        AutoWithEco = 2,
        Away = 3,
        DayOff = 4,
        AutoWithReset = 5,
        Custom = 6,
        Off = 7,
        Heat = 8,
        EmergencyHeat = 9
    }
}
