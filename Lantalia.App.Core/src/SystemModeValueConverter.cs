/*
 * Turns a QuickActionType into a localized label for display. Each mode maps to its own resource
 * key, and the Local extension looks up the text for that key. Conversion runs in one direction
 * only.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using Lantalia.DataServices.Facades.Models.Enums;
using Jallavik.Localisation;

namespace Lantalia.App.Core
{
    public class SystemModeValueConverter : MvxValueConverter<QuickActionType, string>
    {
        public SystemModeValueConverter()
        {
            
        }

        protected override string Convert(QuickActionType value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case QuickActionType.AutoChangeOver:
                    return "QuickActionTypeAutoChangeover".Local();

                case QuickActionType.Auto:
                    // Auto uses a key whose name differs from the enum value's name, unlike the
                    // other cases.
                    return "QuickActionTypeAutoWithReset".Local();
                case QuickActionType.EmergencyHeat:
                    return "QuickActionTypeEmergencyHeat".Local();
                case QuickActionType.Off:
                    return "QuickActionTypeOff".Local();
                case QuickActionType.HeatingOff:
                    return "QuickActionTypeHeatingOff".Local();
                case QuickActionType.Heat:
                    return "QuickActionTypeHeat".Local();
                case QuickActionType.Cool:
                    return "QuickActionTypeCool".Local();
                // Any other value yields an empty string, so the bound label shows blank.
                default:
                    return string.Empty;
            }
        }
    }
}
