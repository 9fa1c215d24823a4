/*
 * Picks the weekday button background from its selection state: Selected and Unselected each get
 * their own drawable.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using Lantalia.App.Core;

namespace Lantalia.App.Droid.Converters
{
    public class WeekDayButtonImageValueConverter : MvxValueConverter<SelectableButtonModelState, int>
    {
        protected override int Convert(SelectableButtonModelState value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == SelectableButtonModelState.Selected)
            {
                return Resource.Drawable.selectable_button_with_icon_selected;
            }
            else if (value == SelectableButtonModelState.Unselected)
            {
                return Resource.Drawable.selectable_button_with_icon_unselected;
            }

            // Disabled, and any other state, gets the disabled drawable.
            return Resource.Drawable.selectable_button_with_icon_disabled;
        }
    }
}
