/*
 * Maps a quick action type to its localized description text for a binding.
 */
using MvvmCross.Platform.Converters;
using System;
using System.Globalization;
using Lantalia.App.Core.Resources.LocalStrings;
using Lantalia.DataServices.Facades.Models.Enums;

namespace Lantalia.App.Core.Converters
{
    public class QuickActionsTypeToInfoTextConverter : MvxValueConverter<QuickActionType, string>
    {
        protected override string Convert(QuickActionType value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only five types have descriptions here. Auto is not among them, so it falls to the
            // default.
            switch (value)
            {
                case QuickActionType.Economy:
                    return LocalStrings.LocationEconomyQuickDescription;
                case QuickActionType.Away:
                    return LocalStrings.LocationAwayQuickDescription;
                case QuickActionType.DayOff:
                    return LocalStrings.LocationDayOffQuickDescription;
                case QuickActionType.Custom:
                    return LocalStrings.LocationCustomQuickDescription;
                case QuickActionType.HeatingOff:
                    return LocalStrings.LocationHeatingOffQuickDescription;
                // Any unlisted value, including Auto, yields an empty string rather than throwing.
                default:
                    return string.Empty;
            }
        }
    }
}
