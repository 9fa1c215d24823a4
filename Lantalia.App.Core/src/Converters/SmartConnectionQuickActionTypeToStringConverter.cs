/*
 * Maps a quick action type to its localized mode name, keeping the resource casing. Its cases
 * match the upper-casing converter one for one, so the two return the same text apart from case.
 */
using MvvmCross.Platform.Converters;
using System;
using System.Globalization;
using Lantalia.App.Core.Resources.LocalStrings;
using Lantalia.DataServices.Facades.Models.Enums;

namespace Lantalia.App.Core.Converters
{
    public class SmartConnectionQuickActionTypeToStringConverter : MvxValueConverter<QuickActionType, string>
    {
        protected override string Convert(QuickActionType value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case QuickActionType.Auto:
                    return LocalStrings.LocationScheduleModeActiveMessage;
                case QuickActionType.Economy:
                    return LocalStrings.LocationEconomyQuickMode;
                case QuickActionType.Away:
                    return LocalStrings.LocationAwayQuickMode;
                case QuickActionType.DayOff:
                    return LocalStrings.LocationDayOffQuickMode;
                case QuickActionType.Custom:
                    return LocalStrings.LocationCustomQuickMode;
                case QuickActionType.HeatingOff:
                    return LocalStrings.LocationHeatingOffQuickMode;
                // Unlisted values, such as Disabled, return an empty string.
                default:
                    return string.Empty;
            }
        }
    }
}
