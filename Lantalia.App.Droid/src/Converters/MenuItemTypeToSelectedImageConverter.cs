/*
 * Maps a location type to the drawable resource id of its selected menu icon, throwing for any
 * type not listed.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using Lantalia.DataServices.Facades.Models.Enums;

namespace Lantalia.App.Droid.Converters
{
    public class MenuItemTypeToSelectedImageConverter : MvxValueConverter<TypeOfLocation, int>
    {
        protected override int Convert(TypeOfLocation value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case TypeOfLocation.Devices:
                    return 2131231102;
                // Security uses the same id as in the unselected converter.
                case TypeOfLocation.Security:
                    return 2131231098;
                case TypeOfLocation.Comfort:
                    return 2131231096;
                // Devices2 shares the Comfort id.
                case TypeOfLocation.Devices2:
                    return 2131231096;
                case TypeOfLocation.SmartHome:
                    return 2131231105;
                default:
                    throw new ArgumentOutOfRangeException(nameof(value));
            }
        }
    }
}
