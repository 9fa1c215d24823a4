/*
 * Binding converter that picks a localized address label: the PO box wording when the bound flag
 * is true, otherwise the plain address wording.
 */
using MvvmCross.Platform.Converters;
using System;
using System.Globalization;
using Lantalia.App.Core.Resources.LocalStrings;

namespace Lantalia.App.Core.Converters
{
    public class AddressLabelConverter : MvxValueConverter<bool, string>
    {
        protected override string Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return value ? LocalStrings.AddressDetailsPOBox : LocalStrings.AddressDetailsAddress;
        }
    }
}
