namespace RenleTec.WebApi.Models
{
    /// <summary>
    /// This enum describes name of day of week
    /// </summary>
    public enum PeriodDay
    {
        /// <summary>
        /// Monday is 0 here, unlike System.DayOfWeek where Sunday is 0.
        /// </summary>
        Monday,
        Tuesday,
        Wednesday,
        Thursday,
        Friday,
        Saturday,
        Sunday
    }
}
