/*
 * Picks a toolbar button icon from a tuple of the button type and a flag. Weather gives the
 * placeholder and Security a fixed icon.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using Lantalia.App.Core.Enums;

namespace Lantalia.App.Droid.Converters
{
    public class ToolBarButtonTypeToImagePathValueConverter : MvxValueConverter<Tuple<ToolbarButtonType, bool>, int>
    {
        protected override int Convert(Tuple<ToolbarButtonType, bool> value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value.Item1)
            {
                case ToolbarButtonType.Weather:
                    return Resource.Drawable.ic_placeholder;
                case ToolbarButtonType.Security:
                    return Resource.Drawable.icon_iq3_w;
                case ToolbarButtonType.Comfort:
                    // The flag matters only for Comfort: true gives the online icon and false
                    // gives the offline icon.
                    return value.Item2 ? Resource.Drawable.ic_comfort_con_online : Resource.Drawable.ic_comfort_con_offline;
                default:
                    // Any other button type throws.
                    throw new ArgumentOutOfRangeException(nameof(value));
            }
        }
    }
}
