/*
 * Extends the current-time abstraction with UTC conversion and daylight-saving helpers, three of
 * which take a time plus an offset in minutes.
 */
using System;
using Lantalia.App.Core.Services;

namespace Lantalia.App.Core.Helpers
{
    public interface IDateUtils : IDateTimeWrapper
    {
        DateTime ConvertTimeToUtc(DateTime time);
        int DayLightSavingOffset(DateTime setTime, double offsetMinutes);
        DateTime DaylightSavingTime(DateTime setTime, double offsetMinutes);
        int DaylightSavingOffsetToBeAdded(DateTime setTime, double offsetMinutes);
    }

   }
