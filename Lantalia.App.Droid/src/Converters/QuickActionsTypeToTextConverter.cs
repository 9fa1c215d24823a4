/*
 * Turns a quick-action type into the localised, upper-cased label shown for it, for use as an
 * MvvmCross value converter in the Android views.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using Jallavik.Localisation;
using Lantalia.DataServices.Facades.Models.Enums;

namespace Lantalia.App.Droid.Converters
{
    public class QuickActionsTypeToTextConverter : MvxValueConverter<QuickActionType, string>
    {
        protected override string Convert(QuickActionType value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case QuickActionType.Economy:
                    // Each case looks up a fixed resource key through Local() and upper-cases the
                    // result, so the label is upper-case whatever casing the translation uses.
                    return "LocationEconomyQuickMode".Local().ToUpper();
                case QuickActionType.Away:
                    return "LocationAwayQuickMode".Local().ToUpper();
                case QuickActionType.DayOff:
                    return "LocationDayOffQuickMode".Local().ToUpper();
                case QuickActionType.Custom:
                    return "LocationCustomQuickMode".Local().ToUpper();
                case QuickActionType.HeatingOff:
                    return "LocationHeatingOffQuickMode".Local().ToUpper();
                // Any value not listed, including None, throws ArgumentOutOfRangeException instead
                // of returning a blank label.
                default:
                    throw new ArgumentOutOfRangeException("value");
            }
        }
    }
}
