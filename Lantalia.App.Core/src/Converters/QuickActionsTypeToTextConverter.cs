/*
 * Maps a quick action type to its localized mode name in upper case, with casing taken from the
 * current culture. Unlike the description converter, it handles Auto, which shows the
 * schedule-mode-active message.
 */
using MvvmCross.Platform.Converters;
using System;
using System.Globalization;
using Lantalia.App.Core.Resources.LocalStrings;
using Lantalia.DataServices.Facades.Models.Enums;

namespace Lantalia.App.Core.Converters
{
    public class QuickActionsTypeToTextConverter : MvxValueConverter<QuickActionType, string>
    {
        protected override string Convert(QuickActionType value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case QuickActionType.Auto:
                    return LocalStrings.LocationScheduleModeActiveMessage.ToUpper();
                case QuickActionType.Economy:
                    return LocalStrings.LocationEconomyQuickMode.ToUpper();
                case QuickActionType.Away:
                    return LocalStrings.LocationAwayQuickMode.ToUpper();
                case QuickActionType.DayOff:
                    return LocalStrings.LocationDayOffQuickMode.ToUpper();
                case QuickActionType.Custom:
                    return LocalStrings.LocationCustomQuickMode.ToUpper();
                case QuickActionType.HeatingOff:
                    return LocalStrings.LocationHeatingOffQuickMode.ToUpper();
                // Other values, such as Disabled, give an empty string.
                default:
                    return string.Empty;
            }
        }
    }
}
