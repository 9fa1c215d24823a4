using System;
using Lantalia.App.Core.Helpers;

namespace Lantalia.App.Core.Services
{
    /// <summary>
    /// Lets the clock be swapped through IDateTimeWrapper; Now and Today are local time. The
    /// IDateUtils members are those of DateUtils.
    /// </summary>
    public class DateTimeWrapper : IDateUtils
    {
        public DateTime Now { get { return DateTime.Now; } }
        public DateTime Today { get { return DateTime.Today; } } 
        public DateTime UtcNow { get { return DateTime.UtcNow; } }

        public DateTime ConvertTimeToUtc(DateTime time) => DateUtils.ConvertTimeToUtc(time);
        public int DayLightSavingOffset(DateTime setTime, double offsetMinutes) => DateUtils.DayLightSavingOffset(setTime, offsetMinutes);
        public DateTime DaylightSavingTime(DateTime setTime, double offsetMinutes) => DateUtils.DaylightSavingTime(setTime, offsetMinutes);
        public int DaylightSavingOffsetToBeAdded(DateTime setTime, double offsetMinutes) => DateUtils.DaylightSavingOffsetToBeAdded(setTime, offsetMinutes);
    }
}
