/*
 * Gives the localized load-more button text in upper case for the current culture when true. When
 * false it gives an empty string, leaving the label blank.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using Lantalia.App.Core.Resources.LocalStrings;

namespace Lantalia.App.Droid.Converters
{
    public class SecurityLoadMoreConverter : MvxValueConverter<bool, string>
    {
        protected override string Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return !value ? string.Empty : LocalStrings.SecurityLoadMoreButtonText.ToUpper();
        }
    }
}
