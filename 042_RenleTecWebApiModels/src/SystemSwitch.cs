namespace RenleTec.WebApi.Models
{
    /// <summary>
    /// Enum that describes systemswitch value.
    /// </summary>
    public enum SystemSwitch
    {
        /// <summary>
        /// Order matches ThermostatMode for the first seven members, numbered 0 to 6.
        /// </summary>
        EmergencyHeat,
        Heat,
        Off,
        Cool,
        Autoheat,
        Autocool,
        SouthernAway,
        /// <summary>
        /// Unknown is 7 and has no counterpart in ThermostatMode.
        /// </summary>
        Unknown
    }
}
