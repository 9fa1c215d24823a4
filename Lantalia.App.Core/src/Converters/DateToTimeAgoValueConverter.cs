/*
 * Turns a past date into an upper-cased, localized "time ago" phrase. It tests units from years
 * down to seconds and returns at the first unit that is non-zero.
 */
using MvvmCross.Platform.Converters;
using System;
using System.Globalization;
using Lantalia.App.Core.Resources.LocalStrings;

namespace Lantalia.App.Core.Converters
{
    public class DateToTimeAgoValueConverter : MvxValueConverter<DateTime, string>
    {
        protected override string Convert(DateTime value, Type targetType, object parameter, CultureInfo culture)
        {
            // The span is measured against local DateTime.Now. A future value gives a negative
            // span, which fails every check below and ends with the just-now text.
            TimeSpan timeDifference = DateTime.Now - value;
            string resultDateToTimeText = string.Empty;

            if (timeDifference.Days > 365)
            {
                int yearsCount = timeDifference.Days / 365;
                // Years round up on any leftover day. For example, 400 days gives 400 / 365 = 1
                // remainder 35, so the result is 2 years.
                if (timeDifference.Days % 365 != 0) yearsCount++;
                resultDateToTimeText = yearsCount == 1 ? string.Format(LocalStrings.TimeOneYearAgo) : string.Format(LocalStrings.TimeMultipleYearsAgo, yearsCount);
                return resultDateToTimeText.ToUpper();
            }
            if (timeDifference.Days > 30)
            {
                int monthsCount = timeDifference.Days / 30;
                // Months use 30-day blocks and also round up. For example, 45 days gives 1
                // remainder 15, so the result is 2 months.
                if (timeDifference.Days % 30 != 0) monthsCount++;
                resultDateToTimeText = monthsCount == 1 ? string.Format(LocalStrings.TimeOneMonthAgo) : string.Format(LocalStrings.TimeMultipleMonthsAgo, monthsCount);
                return resultDateToTimeText.ToUpper();
            }
            if (timeDifference.Days > 0)
            {
                resultDateToTimeText = timeDifference.Days == 1 ? string.Format(LocalStrings.TimeOneDayAgo) : string.Format(LocalStrings.TimeMultipleDaysAgo, timeDifference.Days);
                return resultDateToTimeText.ToUpper();
            }
            // Hours, minutes and seconds are reached only once the whole-day count is 0. Each is
            // the span's own component, so 1 h 30 min shows hours only.
            if (timeDifference.Hours > 0)
            {
                resultDateToTimeText = timeDifference.Hours == 1 ? string.Format(LocalStrings.TimeOneHourAgo) : string.Format(LocalStrings.TimeMultipleHoursAgo, timeDifference.Hours);
                return resultDateToTimeText.ToUpper();
            }
            if (timeDifference.Minutes > 0)
            {
                resultDateToTimeText = timeDifference.Minutes == 1 ? string.Format(LocalStrings.TimeOneMinuteAgo) : string.Format(LocalStrings.TimeMultipleMinutesAgo, timeDifference.Minutes);
                return resultDateToTimeText.ToUpper();
            }
            if (timeDifference.Seconds > 0)
            {
                resultDateToTimeText = timeDifference.Seconds == 1 ? string.Format(LocalStrings.TimeOneSecondAgo) : string.Format(LocalStrings.TimeMultipleSecondsAgo, timeDifference.Seconds);
            }
            else
            {
                // Reached when the span is under one second or is negative.
                resultDateToTimeText = LocalStrings.TimeJustNow;
            }
            return resultDateToTimeText.ToUpper();
        }
    }
}
