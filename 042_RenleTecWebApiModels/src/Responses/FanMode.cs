namespace RenleTec.WebApi.Models.Responses
{
    /// <summary>
    /// This enum describes fan mode value.
    /// </summary>
    public enum FanMode
    {
        /// <summary>
        /// Auto is 0, so an unset fan mode reads as Auto.
        /// </summary>
        Auto,
        On,
        Circulate,
        FollowSchedule
    }
}
