using System;

namespace RenleTec.WebApi.Models.Responses
{
    /// <summary>
    /// This enum describes types of inputs for Smart Away.
    /// </summary>
    public enum SmartAwayInputFormat
    {
        /// <summary>
        /// TimeOfDay is 0, DurationInHours 1 and DayOfWeek 2.
        /// </summary>
        TimeOfDay,
        DurationInHours,
        DayOfWeek
    }
}
