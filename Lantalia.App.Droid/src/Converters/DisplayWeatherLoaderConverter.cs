/*
 * Maps true to Gone, which removes the view from the layout entirely, and false to Visible.
 */
using System;
using System.Globalization;
using Android.Views;
using MvvmCross.Platform.Converters;

namespace Lantalia.App.Droid.Converters
{
    public class DisplayWeatherLoaderConverter : MvxValueConverter<bool, ViewStates>
    {
        protected override ViewStates Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return value ? ViewStates.Gone : ViewStates.Visible;
        }
    }
}
