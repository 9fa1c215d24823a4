/*
 * Maps each quick action type to the image path of its icon, for data binding. Two types share the
 * heating-off icon, and a value not listed in the switch throws.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using Lantalia.DataServices.Facades.Models.Enums;

namespace Lantalia.App.Droid.Converters
{
    public class QuickActionsTypeToImagePathConverter : MvxValueConverter<QuickActionType, string>
    {
        protected override string Convert(QuickActionType value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case QuickActionType.Economy:
                    return "ota/economy.png";
                case QuickActionType.AwayMode:
                    return "ota/away.png";
                case QuickActionType.DayOff:
                    return "ota/day_off.png";
                case QuickActionType.Custom:
                    return "ota/custom.png";
                case QuickActionType.HeatingOff:
                // Both the heating-off and permanent-hold states use the same icon.
                case QuickActionType.PermanentHoldIsActive:
                    return "ota/heating_off.png";
                case QuickActionType.NotDefine:
                    return "ota/schedule.png";
            }

            // Any other enum value, including one outside the defined members, throws instead of
            // returning a path.
            throw new ArgumentOutOfRangeException("value");
        }
    }
}
