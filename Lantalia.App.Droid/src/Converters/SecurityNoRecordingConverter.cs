/*
 * Gives the localized no-recording cell title when true. When false it gives an empty string, so
 * the cell shows no text.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using Lantalia.App.Core.Resources.LocalStrings;

namespace Lantalia.App.Droid.Converters
{
    public class SecurityNoRecordingConverter : MvxValueConverter<bool, string>
    {
        protected override string Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return !value ? string.Empty : LocalStrings.SecurityNoRecordingCellTitle;
        }
    }
}
