namespace RenleTec.WebApi.Models.EMEA.Common.Enums
{
    /// <summary>
    /// Week days of the schedules, Monday first and positional from 0 (the scheduling facade casts
    /// a System.DayOfWeek value straight into it after shifting the day by one).
    /// </summary>
    public enum DayOfWeek
    {
        Monday,
        Tuesday,
        Wednesday,
        Thursday,
        Friday,
        Saturday,
        Sunday
    }
}
