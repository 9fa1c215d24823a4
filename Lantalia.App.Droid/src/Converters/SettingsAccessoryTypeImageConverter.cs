/*
 * Picks the edit icon when the flag is true and the chevron icon when it is false.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Lantalia.App.Droid.Converters
{
    public class SettingsAccessoryTypeImageConverter : MvxValueConverter<bool, int>
    {
        protected override int Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return value ? Resource.Drawable.editIcon : Resource.Drawable.ic_chevron;
        }
    }
}
