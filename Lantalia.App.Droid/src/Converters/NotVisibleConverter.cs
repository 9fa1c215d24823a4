/*
 * Inverts a flag into visibility: true removes the view from the layout with Gone, false shows it.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Lantalia.App.Droid.Converters
{
    public class NotVisibleConverter : MvxValueConverter<bool, Android.Views.ViewStates>
    {
        protected override Android.Views.ViewStates Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value)
                return Android.Views.ViewStates.Gone;
            return Android.Views.ViewStates.Visible;
        }
    }
}
