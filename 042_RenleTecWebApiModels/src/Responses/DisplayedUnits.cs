namespace RenleTec.WebApi.Models.Responses
{
    /// <summary>
    /// This enum describes displayed units.
    /// </summary>
    public enum DisplayedUnits
    {
        /// <summary>
        /// Fahrenheit is 0, so an unset unit reads as Fahrenheit.
        /// </summary>
        Fahrenheit,
        Celsius
    }
}
