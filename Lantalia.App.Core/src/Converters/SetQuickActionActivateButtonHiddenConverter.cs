/*
 * Hides the activate button unless the status includes it: ActivateOnly and Both give false
 * (shown), and every other status gives true (hidden).
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using Lantalia.App.Core.Enums;

namespace Lantalia.App.Core.Converters
{
    public class SetQuickActionActivateButtonHiddenConverter : MvxValueConverter<ButtonStatus, bool>
    {
        protected override bool Convert(ButtonStatus value, Type targetType, object parameter, CultureInfo culture)
        {
            return value switch
            {
                ButtonStatus.ActivateOnly => false,
                ButtonStatus.Both => false,
                _ => true
            };
        }
    }
}
