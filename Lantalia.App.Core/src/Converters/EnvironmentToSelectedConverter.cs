/*
 * Reports selected when the bound string equals the parameter's text, using a culture-sensitive,
 * case-sensitive comparison.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Lantalia.App.Core.Converters
{
    public class EnvironmentToSelectedConverter : MvxValueConverter<string, bool>
    {
        protected override bool Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            return string.Compare(value, parameter.ToString()) == 0;
        }
    }
}
