/*
 * Maps a quick action type to the drawable resource id for its button, using the generated
 * Resource constants; unsupported types throw.
 */
using System;
using System.Globalization;
using AndroidX.Core.Content;
using Lantalia.App.Droid;
using Lantalia.DataServices.Facades.Models.Enums;
using MvvmCross.Platform.Converters;

namespace Lantalia.App.Droid.Converters
{
    public class QuickActionToDrawableValueConverter : MvxValueConverter<QuickActionType, int>
    {
        protected override int Convert(QuickActionType value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case QuickActionType.Armed:
                    return Resource.Drawable.qa_armed_state;
                case QuickActionType.Disarmed:
                    return Resource.Drawable.qa_disarmed_state;
                case QuickActionType.DoorLock:
                    return Resource.Drawable.qa_unlock_door;
                case QuickActionType.ThermalLight:
                    return Resource.Drawable.qa_min_power;
                case QuickActionType.ThermalWindow:
                    return Resource.Drawable.qa_max_power;
                case QuickActionType.Lightbulb:
                    // Lightbulb yields 0 rather than a drawable id.
                    return 0;
                default:
                    throw new System.ComponentModel.InvalidEnumArgumentException($"Unsupported QuickActionType '{value.GetType().Name}'");
            }
        }
    }
}
