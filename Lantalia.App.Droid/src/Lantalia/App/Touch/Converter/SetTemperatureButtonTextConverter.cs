using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using Lantalia.App.Core.Resources.LocalStrings;

namespace Lantalia.App.Touch.Converter
{
    /// <summary>
    /// Converts to the Back or Cancel text based on the Input value. 
    /// </summary>
    public class SetTemperatureButtonTextConverter : MvxValueConverter<bool, string>
    {
        /// <summary>
        /// Converts to string based on pass in value.
        /// </summary>
        /// <param name="value">Boolean value.</param>
        protected override string Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            // True selects the Back text and false selects Cancel; both texts come from the
            // localised string resources.
            return value ? LocalStrings.GenericBack : LocalStrings.GenericCANCEL;
        }
    }
}
