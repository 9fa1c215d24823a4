/*
 * Maps true to Invisible, which hides the view but keeps its layout space, and false to Visible.
 */
using System;
using System.Globalization;
using Android.Views;
using MvvmCross.Platform.Converters;

namespace Lantalia.App.Droid.Converters
{
    public class DisplayLoaderConverter : MvxValueConverter<bool, ViewStates>
    {
        protected override ViewStates Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return value ? ViewStates.Invisible : ViewStates.Visible;
        }
    }
}
