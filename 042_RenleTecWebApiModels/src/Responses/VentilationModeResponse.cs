namespace RenleTec.WebApi.Models.Responses
{
    /// <summary>
    /// This enum describes ventilation mode.
    /// </summary>
    public enum VentilationModeResponse : byte
    {
        /// <summary>
        /// Starts at 1, so the default 0 matches no member; Auto is 2 and On is 3.
        /// </summary>
        Off = 1,
        Auto,
        On
    }
}
