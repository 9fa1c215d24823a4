using System;
using MvvmCross.Platform;
using Lantalia.DataServices.Facades.Models;
using Lantalia.App.Core.Services;

namespace Lantalia.App.Core.Helpers
{
    public static class DateUtils
    {
        /// <summary>
        /// Takes the location's offset off local times, adjusted by the daylight-saving helper when
        /// the location uses it. A time already in UTC is returned as it is.
        /// </summary>
        public static DateTime ConvertTimeToUtc(DateTime time)
        {
            if (time.Kind == DateTimeKind.Utc)
            {
                return time;
            }

            int timeOffsetMinutes = Mvx.Resolve<ILocationSettings>().TimeOffsetMinutes;
            int dayLightSavingOffsetMinutes = 0;
            if (Mvx.Resolve<ILocationSettings>().UsingDayLightSaving)
            {
                dayLightSavingOffsetMinutes = DayLightSavingOffset(time, timeOffsetMinutes);
            }

            // Offset and daylight-saving correction are both minutes; for example an offset of 60
            // and a correction of -60 leave the time unchanged.
            DateTime universalTime = time.AddMinutes(-(timeOffsetMinutes + dayLightSavingOffsetMinutes));

            return universalTime;
        }

        /// <summary>
        /// Checks if ToDate is in Daylightsaving, added the required offset. (In general minus 1)
        /// </summary>
        /// <returns>The daylightsaving offset.</returns>
        /// <param name="setTime">Set time.</param>
        /// <param name="offsetMinutes">Offset with GMT0.</param> 
        public static int DayLightSavingOffset(DateTime setTime, double offsetMinutes)
        {
            // The boundaries and now are moved by the offset, in minutes.
            DateTime start = new DateTime(DateTime.UtcNow.Year, 3, 1).GetLastDayOfMonth(DayOfWeek.Sunday).AddMinutes(offsetMinutes);
            DateTime end = new DateTime(DateTime.UtcNow.Year, 10, 1).GetLastDayOfMonth(DayOfWeek.Sunday).AddMinutes(offsetMinutes);
            DateTime start2 = new DateTime(DateTime.UtcNow.Year, 3, 1).AddYears(1).GetLastDayOfMonth(DayOfWeek.Sunday).AddMinutes(offsetMinutes);
            DateTime testTime = DateTime.UtcNow.AddMinutes(offsetMinutes);

            // Set true before the last Sunday in March, or from the last Sunday in October until
            // March of the next year, which is the winter part of the year.
            bool isDaylightSaving = (testTime < start || (testTime >= end && testTime < start2));
            bool setTimeIsDaylightSaving = (setTime < start || (setTime >= end && setTime < start2));

            int adjustment = 0;
            // The correction is -60 or +60 only when now and setTime fall in different periods,
            // and 0 when they match.
            if (!isDaylightSaving && setTimeIsDaylightSaving)
                adjustment = -60;

            if (isDaylightSaving && !setTimeIsDaylightSaving)
                adjustment = 60;

            return adjustment;
        }

        /// <summary>
        /// Checks if SetDateTime is in Daylightsaving, added the requiered offset. (In general minus 1)
        /// </summary>
        /// <returns>The daylight saving time.</returns>
        /// <param name="setTime">Set time.</param>
        /// <param name="offsetMinutes">Offset with GMT0.</param>
        public static DateTime DaylightSavingTime(DateTime setTime, double offsetMinutes)
        {
            // Same boundaries and comparison as DayLightSavingOffset; the years come from the
            // current UTC year, not from setTime.
            DateTime start = new DateTime(DateTime.UtcNow.Year, 3, 1).GetLastDayOfMonth(DayOfWeek.Sunday).AddMinutes(offsetMinutes);
            DateTime end = new DateTime(DateTime.UtcNow.Year, 10, 1).GetLastDayOfMonth(DayOfWeek.Sunday).AddMinutes(offsetMinutes);
            DateTime start2 = new DateTime(DateTime.UtcNow.Year, 3, 1).AddYears(1).GetLastDayOfMonth(DayOfWeek.Sunday).AddMinutes(offsetMinutes);
            DateTime testTime = DateTime.UtcNow.AddMinutes(offsetMinutes);

            bool isDaylightSaving = (testTime < start || (testTime >= end && testTime < start2));
            bool setTimeIsDaylightSaving = (setTime < start || (setTime >= end && setTime < start2));

            int timeOffsetMinutes = 0;
            if (!isDaylightSaving && setTimeIsDaylightSaving)
                timeOffsetMinutes = -60;

            if (isDaylightSaving && !setTimeIsDaylightSaving)
                timeOffsetMinutes = 60;

            DateTime universalTime;
            if (setTime.Kind == DateTimeKind.Utc)
            {
                // UTC input has the offset and correction subtracted directly.
                universalTime = setTime.AddMinutes(-(offsetMinutes + timeOffsetMinutes));
            }
            else
            {
                // Other kinds go through DateTimeOffset as a plain clock value at the location's
                // offset; its .UtcDateTime removes that offset.
                universalTime = new DateTimeOffset(DateTime.SpecifyKind(setTime, DateTimeKind.Unspecified), TimeSpan.FromMinutes(offsetMinutes + timeOffsetMinutes)).UtcDateTime;
            }

            // Both branches give a Utc value, which ToUniversalTime leaves as it is.
            return universalTime.ToUniversalTime();
        }

        /// <summary>
        /// Checks if ToDate is in Daylightsaving, added the required offset. (In general minus 1)
        /// </summary>
        /// <returns>The daylightsaving offset.</returns>
        /// <param name="setTime">Set time.</param>
        /// <param name="offsetMinutes">Offset with GMT0.</param> 
        public static int DaylightSavingOffsetToBeAdded(DateTime setTime, double offsetMinutes)
        {
            // Same calculation as DayLightSavingOffset, returning the correction in minutes.
            DateTime start = new DateTime(DateTime.UtcNow.Year, 3, 1).GetLastDayOfMonth(DayOfWeek.Sunday).AddMinutes(offsetMinutes);
            DateTime end = new DateTime(DateTime.UtcNow.Year, 10, 1).GetLastDayOfMonth(DayOfWeek.Sunday).AddMinutes(offsetMinutes);
            DateTime start2 = new DateTime(DateTime.UtcNow.Year, 3, 1).AddYears(1).GetLastDayOfMonth(DayOfWeek.Sunday).AddMinutes(offsetMinutes);
            DateTime testTime = DateTime.UtcNow.AddMinutes(offsetMinutes);

            bool isDaylightSaving = (testTime < start || (testTime >= end && testTime < start2));
            bool setTimeIsDaylightSaving = (setTime < start || (setTime >= end && setTime < start2));

            int adjustment = 0;
            if (!isDaylightSaving && setTimeIsDaylightSaving)
                adjustment = -60;

            if (isDaylightSaving && !setTimeIsDaylightSaving)
                adjustment = 60;

            return adjustment;
        }

        /// <summary>
        /// Gets the last day of month.
        /// </summary>
        /// <returns>The last day of month.</returns>
        /// <param name="date">Date.</param>
        /// <param name="day">Day.</param>
        private static DateTime GetLastDayOfMonth(this DateTime date, DayOfWeek day)
        {
            // Starts at 02:00 on the last day of the month, so the boundary returned is 02:00 on
            // the chosen weekday.
            var originalDate = new DateTime(date.Year, date.Month, 1).AddMonths(1).AddDays(-1).AddHours(2);//Last day must be the next day 
            int daysToSubtruct = (int)day;
            int todayDay = (int)originalDate.DayOfWeek;

            // Steps back to the last matching weekday; if the last day is Tuesday (2) and Sunday
            // (0) is asked, that is 0 - 2 = -2 days.
            return originalDate.AddDays(todayDay >= daysToSubtruct ? daysToSubtruct - todayDay : daysToSubtruct - todayDay - 7);
        }
    }
}
