/*
 * Maps true to Visible and false to Gone, so a hidden view takes no layout space.
 */
using System;
using System.Globalization;
using Android.Views;
using MvvmCross.Platform.Converters;

namespace Lantalia.App.Droid.Converters
{
    public class VisibleConverter : MvxValueConverter<bool, ViewStates>
    {
        protected override ViewStates Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return value ? ViewStates.Visible : ViewStates.Gone;
        }
    }
}
