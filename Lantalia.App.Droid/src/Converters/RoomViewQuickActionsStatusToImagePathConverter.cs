/*
 * Maps a quick-action type to the Android drawable resource id of its small icon, so a binding can
 * show the icon for the current quick action. Every known type, None included, has its own
 * drawable.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using Lantalia.App.Droid.Helpers;
using Lantalia.DataServices.Facades.Models.Enums;

namespace Lantalia.App.Droid.Converters
{
    public class RoomViewQuickActionsStatusToImagePathConverter :
        MvxValueConverter<QuickActionType, int>
    {
        protected override int Convert(QuickActionType value, Type targetType, object parameter, CultureInfo culture)
        {
            // -1 is only a starting value: each listed case overwrites it and the default throws,
            // so -1 is never returned.
            var id = -1;
            switch (value)
            {
                // None gets a "nothing selected" icon here, while the text converter has no None
                // case and throws for it.
                case QuickActionType.None:
                    id = Resource.Drawable.location_quick_action_still_nothing_selected_icon_small;
                    break;
                case QuickActionType.Away:
                    id = Resource.Drawable.location_quick_action_away_icon_small;
                    break;
                case QuickActionType.DayOff:
                    id = Resource.Drawable.location_quick_action_day_off_icon_small;
                    break;
                case QuickActionType.Custom:
                    id = Resource.Drawable.location_quick_action_custom_icon_small;
                    break;
                case QuickActionType.HeatingOff:
                    id = Resource.Drawable.location_quick_action_heating_off_icon_small;
                    break;
                case QuickActionType.Economy:
                    id = Resource.Drawable.location_quick_action_economy_icon_small;
                    break;
                // Values outside the six listed cases throw ArgumentOutOfRangeException.
                default:
                    throw new ArgumentOutOfRangeException("value");
            }
            return id;
        }
    }
}
