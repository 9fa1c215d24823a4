/*
 * Maps an expanded flag to an arrow drawable id: true gives the down arrow and false gives the up
 * arrow.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Lantalia.App.Droid.Converters
{
    public class ArrowToggleValueConverter : MvxValueConverter<bool, int>
    {
        protected override int Convert(bool value, Type targetType, object parameter, CultureInfo culture) =>
            value ? Resource.Drawable.ic_expandable_row_arrow_down : Resource.Drawable.ic_expandable_row_arrow_up;
    }
}
