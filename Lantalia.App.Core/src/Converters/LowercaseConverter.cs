/*
 * Returns the bound value's string form lower-cased with the current culture's rules; it expects a
 * non-null value, since ToString is called directly on it.
 */
using System;
using MvvmCross.Platform.Converters;
using MvvmCross.Localization;

namespace Lantalia.App.Core.Converters
{
    public class LowercaseConverter : MvxValueConverter
    {
        public LowercaseConverter()
        {
        }

        public override object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value.ToString().ToLower();
        }
    }
}
