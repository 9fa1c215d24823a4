using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Lantalia.App.Core.Converters
{
    public class SecurityPinToIndicatorActivatedValueConverter : MvxValueConverter<string, bool>
    {
        /// <summary>
        /// If the length of the passed in string is equal to or greater than the parameter, return true. False otherwise.
        /// </summary>
        protected override bool Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            // The indicator index arrives as a boxed int; any other parameter type, including
            // null, leaves the indicator off. With a parameter of 3, a PIN of "12" gives false and
            // "123" gives true.
            if (parameter is int indicatorsActive)
            {
                // A null value throws here, so the bound PIN must be at least an empty string.
                return value.Length >= indicatorsActive;
            }
            return false;
        }
    }
}
