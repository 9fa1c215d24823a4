namespace RenleTec.WebApi.Models
{
    /// <summary>
    /// This enum describes period type
    /// </summary> 
    public enum PeriodType
    {
        /// <summary>
        /// The four periods keep declaration order 0 to 3; appending keeps existing values stable.
        /// </summary>
        WakeOcc1,

        LeaveUnocc1,

        ReturnOcc2,

        SleepUnocc2
    }
}
