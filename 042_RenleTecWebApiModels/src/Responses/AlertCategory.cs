namespace RenleTec.WebApi.Models.Responses
{
    /// <summary>
    /// Enum that describes alertCategory value.
    /// </summary>
    public enum AlertCategory
    {
        /// <summary>
        /// Comfort is 0; numbers follow declaration order up to Thermostat at 3.
        /// </summary>
        Comfort,
        Communication,
        CommTaskFailure,
        Thermostat
    }
}
