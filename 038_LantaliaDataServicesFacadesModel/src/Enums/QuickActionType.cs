namespace Lantalia.DataServices.Facades.Models.Enums
{
    /// <summary>
    /// Numbered differently from QuickActions: here HeatingOff is 4, there it is 1.
    /// </summary>
    public enum QuickActionType
    {        
        Economy = 0,
        Away = 1,
        DayOff = 2,
        Custom = 3,
        HeatingOff = 4,
        Scheduled = 5,
        Off = 6,
        Heat = 7,
        EmergencyHeat = 8,
        AutoWithReset = 9,
        AutoChangeover = 10,
        Cool = 11,
    }
}
