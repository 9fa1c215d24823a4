/*
 * Maps a time zone item to its position in a fixed list, and maps a position back to an item, so a
 * selection index can be bound to a time zone. The list passed to the constructor decides the
 * order. Forward conversion matches items by TimeZoneId.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MvvmCross.Platform.Converters;
using Jallavik.Localisation;
using Jallavik.Utilities;
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.App.Core.Converters
{
    public class LocationTimeZoneToIndexValueConverter : MvxValueConverter<TimeZoneItemModel, int>
    {

        private List<TimeZoneItemModel> _locationTimeZones;
        private List<string> _locationTimeZonesNames;

        public LocationTimeZoneToIndexValueConverter(List<TimeZoneItemModel> timezones)
        {
            _locationTimeZones = timezones;
            _locationTimeZonesNames = timezones.Select(x => x.DisplayName).ToList();
        }

        protected override int Convert(TimeZoneItemModel value, Type targetType, object parameter,
            CultureInfo culture)
        {
            // FindIndex returns -1 when no item in the list has the same TimeZoneId as the value.
            return _locationTimeZones.FindIndex(x => x.TimeZoneId == value.TimeZoneId);
        }

        protected override TimeZoneItemModel ConvertBack(int value, Type targetType, object parameter,
            CultureInfo culture)
        {
            // Skip followed by FirstOrDefault returns null for an index at or past the end of the
            // list. A negative index skips nothing, so -1 gives the first item.
            return _locationTimeZones.Skip(value).FirstOrDefault();
        }
    }
}
