namespace RenleTec.WebApi.Models.Responses
{
    /// <summary>
    /// This enum describes right now humidifier/dehumidifier mode.
    /// </summary>
    public enum HumDehumMode
    {
        /// <summary>
        /// Off is 0 and Auto is 1.
        /// </summary>
        Off,
        Auto
    }
}
