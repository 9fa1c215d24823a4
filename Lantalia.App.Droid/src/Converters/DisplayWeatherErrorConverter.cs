/*
 * Shows the weather error view when the flag is true and otherwise sets it to Gone, so it takes no
 * layout space.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Lantalia.App.Droid.Converters
{
    public class DisplayWeatherErrorConverter : MvxValueConverter<bool, Android.Views.ViewStates>
    {
        protected override Android.Views.ViewStates Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value)
                return Android.Views.ViewStates.Visible;
            return Android.Views.ViewStates.Gone;
        }
    }
}
