/*
 * Maps a TypeOfBuilding to its position in an alphabetically sorted list of display names, and
 * maps a position back, so that a picker bound by index can show building types. The constructor's
 * dictionary is keyed by the enum name and supplies the display names. Convert looks names up
 * through that dictionary. ConvertBack instead compares the selected name with localised strings
 * built from each enum member.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MvvmCross.Platform.Converters;
using Jallavik.Localisation;
using Lantalia.DataServices.Facades.Models.Enums;

namespace Lantalia.App.Core.Converters
{
    public class LocationTypeToIndexValueConverter : MvxValueConverter<TypeOfBuilding, int>
    {
        private IDictionary<string, string> _locationTypes;
        private List<string> _locationTypeNames;

        public LocationTypeToIndexValueConverter(IDictionary<string, string> type)
        {
            _locationTypes = type;
            // Names are sorted by text, not by enum value, so positions follow the alphabet. A
            // display text that appears twice always resolves to its first index.
            _locationTypeNames = _locationTypes.Select(x => x.Value).OrderBy(x => x).ToList();
        }

        protected override int Convert(TypeOfBuilding value, Type targetType, object parameter, CultureInfo culture)
        {
            var locationTypeValue = "";
            var index = 0;

            // A key missing from the dictionary leaves the result at 0, the first sorted name.
            if (_locationTypes.TryGetValue(value.ToString(), out locationTypeValue))
            {
                index = _locationTypeNames.FindIndex(x => x == locationTypeValue);
            }

            return index;
        }

        protected override TypeOfBuilding ConvertBack(int value, Type targetType, object parameter, CultureInfo culture)
        {
            // Skip past the end yields null, and a null name matches no member, so the result
            // falls through to Residential.
            var selectedLocationType = _locationTypeNames.Skip(value).FirstOrDefault();

            foreach (var val in Enum.GetValues(typeof(TypeOfBuilding)))
            {
                var loc = ("LocationSettingsType" + ((TypeOfBuilding)val).ToString()).Local();
                if (loc.Equals(selectedLocationType))
                {
                    return (TypeOfBuilding)val;
                }
            }
            return TypeOfBuilding.Residential;
        }
    }
}
