/*
 * Turns an editing flag into button text for bindings: false gives the localised Edit label and
 * true gives the localised Cancel label.
 */
using MvvmCross.Platform.Converters;
using System;
using System.Globalization;
using Lantalia.App.Core.Resources.LocalStrings;

namespace Lantalia.App.Core
{
    public class EditCancelTextConverter : MvxValueConverter<bool, string>
    {
        protected override string Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!value)
                return LocalStrings.GenericEdit ;
            else
                return LocalStrings.GenericCANCEL;
        }
    }
}
