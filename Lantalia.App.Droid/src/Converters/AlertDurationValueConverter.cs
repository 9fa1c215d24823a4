/*
 * Turns an alert delay counted in hours into upper-case display text, mapping a few negative and
 * zero codes to fixed strings instead of durations.
 */
using System;
using System.Globalization;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.Resources.LocalStrings;
using MvvmCross.Platform;
using MvvmCross.Platform.Converters;

namespace Lantalia.App.Droid.Converters
{
    public class AlertDurationValueConverter : MvxValueConverter<int, string>
    {
        protected override string Convert(int value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only this unavailable text keeps its original casing; every other branch is
            // upper-cased.
            if (value == -20)
                return LocalStrings.LostCommunicationNotificationUnavailable;

            if (value == -10)
                return LocalStrings.GenericLoadingMessage.ToUpper();

            if (value == -1)
                return LocalStrings.LostCommunicationNotificationDontNotify.ToUpper();

            if (value == 0)
                return LocalStrings.LostCommunicationNotificationImmediatley.ToUpper();

            // Exactly one hour takes the singular form; any other positive value, e.g. 3, goes to
            // the plural helper.
            if (value == 1)
                return Mvx.Resolve<IStringUtils>().GetHour(value).ToUpper();

            return Mvx.Resolve<IStringUtils>().GetHours(value).ToUpper();
        }
    }
}
