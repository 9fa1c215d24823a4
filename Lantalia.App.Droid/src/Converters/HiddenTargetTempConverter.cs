/*
 * Shows the target temperature when true; false makes it Invisible, which hides it but keeps its
 * layout space.
 */
using System;
using System.Globalization;
using Android.Views;
using MvvmCross.Platform.Converters;

namespace Lantalia.App.Droid.Converters
{
    public class HiddenTargetTempConverter : MvxValueConverter<bool, ViewStates>
    {
        protected override ViewStates Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value)
                return ViewStates.Visible;
            return ViewStates.Invisible;
        }
    }
}
