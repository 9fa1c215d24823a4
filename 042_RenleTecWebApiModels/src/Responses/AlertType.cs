namespace RenleTec.WebApi.Models.Responses

{
    /// <summary>
    /// Enum that describes alertType value.
    /// </summary>
    public enum AlertType
    {
        /// <summary>
        /// CommunicationLost is 0, the default for an unset alert type.
        /// </summary>
        CommunicationLost,
        CommunicationFailure,
        Comfort,
        Thermostat,
        Global
    }
}
