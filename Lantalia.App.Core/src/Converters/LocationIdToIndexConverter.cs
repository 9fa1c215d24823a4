/*
 * Binds a location Id to its position in the list passed in, and a position back to that
 * location's Id. The field keeps the caller's list reference, so later changes the caller makes to
 * the list show here.
 */
using MvvmCross.Platform.Converters;
using System;
using System.Collections.Generic;
using System.Linq;
using Lantalia.App.Core.ViewModels;

namespace Lantalia.App.Core.Converters
{
    public class LocationIdToIndexConverter : MvxValueConverter<string, int>
    {
        readonly List<AccountSettingsPrincipleLocationViewModel.Location> _locations;

        public LocationIdToIndexConverter(List<AccountSettingsPrincipleLocationViewModel.Location> locations)
        {
            _locations = locations;
        }

        protected override int Convert(string value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // First throws InvalidOperationException when no location has the Id. With duplicate
            // Ids, the earliest one wins.
            return _locations.IndexOf(_locations.Where(x => x.Id == value).First());
        }


        protected override string ConvertBack(int value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // An index outside 0 to Count-1 throws ArgumentOutOfRangeException.
            return _locations[value].Id;
        }

    }
}
