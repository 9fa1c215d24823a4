/*
 * Turns an alert delay counted in minutes into display text, mapping a few codes to fixed strings
 * and choosing minute or hour wording by value.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.Resources.LocalStrings;
using MvvmCross.Platform;
using MvvmCross.Platform.Converters;

namespace Lantalia.App.Droid.Converters
{
    public class AlertMinuteDurationValueConverter : MvxValueConverter<int, string>
    {
        protected override string Convert(int value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == -20)
                return LocalStrings.LostCommunicationNotificationUnavailable;

            if (value == -10)
                return LocalStrings.GenericLoadingMessage;

            if (value == -1)
                return LocalStrings.LostCommunicationNotificationDontNotify;

            if (value == 0)
                return LocalStrings.LostCommunicationNotificationImmediatley;

            // A value of 1 is treated like 60 and reads as one hour.
            if (value == 1 || value == 60)
                return Mvx.Resolve<IStringUtils>().GetHour(1);

            if ((new List<int>() { 15, 30, 45 }).Contains(value))
                return Mvx.Resolve<IStringUtils>().GetMinutes(value);

            // Whole hours from two to six are turned into an hour count first, e.g. 180 becomes
            // GetHours(3).
            if ((new List<int>() { 120, 180, 240, 300, 360 }).Contains(value))
            {
                value /= 60;
                return Mvx.Resolve<IStringUtils>().GetHours(value);
            }

            // Any value not matched above reaches the hour helper unchanged, e.g. 90 is passed as
            // 90.
            return Mvx.Resolve<IStringUtils>().GetHours(value);
        }
    }
}
