/*
 * Maps a location type to the drawable resource id of its unselected menu icon, using fixed
 * numeric ids rather than generated resource constants.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using Lantalia.DataServices.Facades.Models.Enums;

namespace Lantalia.App.Droid.Converters
{
    public class MenuItemTypeToImageConverter : MvxValueConverter<TypeOfLocation, int>
    {
        protected override int Convert(TypeOfLocation value, Type targetType, object parameter, CultureInfo culture)
        {            
            switch (value)
            {
                case TypeOfLocation.Devices:
                    return 2131231101;
                case TypeOfLocation.Security:
                    return 2131231098;
                case TypeOfLocation.Comfort:
                    return 2131231095;
                case TypeOfLocation.SmartHome:
                    return 2131231104;
                // Any other type throws, including Devices2, which only the selected-icon
                // converter maps.
                default:
                    throw new ArgumentOutOfRangeException(nameof(value));
            }            
        }
    }
}
