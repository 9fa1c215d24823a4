namespace RenleTec.WebApi.Models.Responses
{
    /// <summary>
    /// This enum describes mode value.
    /// </summary>
    public enum ThermostatMode
    {
        EmergencyHeat,
        Heat,
        Off,
        Cool,
        AutoHeat,
        AutoCool,
        SouthernAway,

        /// <summary>
        /// DHWOff and DHWOn are set to 80 and 81, well apart from the heating and cooling modes 0
        /// to 6.
        /// </summary>
        DHWOff = 80,
        DHWOn = 81
    }
}
