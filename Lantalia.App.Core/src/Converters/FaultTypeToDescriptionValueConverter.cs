/*
 * Turns a FaultType into the localised description text shown for an active fault. Convert
 * switches on the value and looks up one key per fault through LanguageExtensions.Local, so the
 * text returned is whatever the localisation tables hold for that key; the culture and parameter
 * arguments are not used. It works alongside FaultTypeToTitleValueConverter: the title converter
 * gives a shared heading per fault family, and this one gives the text that tells related faults
 * apart.
 */
using System;
using MvvmCross.Platform.Converters;
using Lantalia.DataServices.Facades.Models;
using Jallavik.Localisation;

namespace Lantalia.App.Core.Converters
{
    /// <summary>
    /// Gives each fault its own localised description key, unlike the title converter which groups
    /// them.
    /// </summary>
    public class FaultTypeToDescriptionValueConverter : MvxValueConverter<FaultType, string>
    {
        #region implemented abstract members of MvxValueConverter

        /// <summary>
        /// Each case returns at once, so one key is looked up per call and the order of the cases
        /// has no effect on the result.
        /// </summary>
        protected override string Convert(FaultType value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A fault type missing from this switch shows the unknown-fault description, so a new
            // enum value needs a case and a matching localisation key here.
            switch (value)
            {
                // LostGatewayWCComms has its own wifi gateway key, separate from the plain gateway
                // key, so the two gateway faults read differently under their shared title.
                case FaultType.LostGatewayComms:
                    return LanguageExtensions.Local("ActiveFaultGatewayCommunicationLostDescription");
                case FaultType.LostGatewayWCComms:
                    return LanguageExtensions.Local("ActiveFaultWifiGatewayCommunicationLostDescription");
                // Faults of the temperature-control system itself: lost communication, a low
                // controller battery and a sensor failure.
                case FaultType.LostTCSystemComm:
                    return LanguageExtensions.Local("ActiveFaultTempControlSystemCommunicationLostDescription");
                case FaultType.LowControllerBattery:
                    return LanguageExtensions.Local("ActiveFaultTempControlSystemControllerBatteryLowDescription");
                // TZSensorFailure and TZSensorFailed use different keys even though both are zone
                // sensor failures.
                case FaultType.TZSensorFailure:
                    return LanguageExtensions.Local("ActiveFaultTempControlSystemSensorFailureDescription");
                // Outdoor sensor and CHValve faults, each with its own key.
                case FaultType.OutdoorSensorLowBattery:
                    return LanguageExtensions.Local("ActiveFaultOutdoorSensorLowBatteryDescription");
                case FaultType.OutdoorSensorLostComms:
                    return LanguageExtensions.Local("ActiveFaultOutdoorSensorCommunicationLostDescription");
                case FaultType.CHValveLostComms:
                    return LanguageExtensions.Local("ActiveFaultChValveCommunicationLostDescription");
                // Each boiler fault gets its own key, matching the separate boiler titles in the
                // title converter.
                case FaultType.BoilerWaterPresureFailure:
                    return LanguageExtensions.Local("ActiveFaultBoilerWaterPresureFailureDescription");
                case FaultType.BoilerServiceRequired:
                    return LanguageExtensions.Local("ActiveFaultBoilerServiceRequiredDescription");
                case FaultType.BoilerInternalFault:
                    return LanguageExtensions.Local("ActiveFaultBoilerInternalFaultDescription");
                case FaultType.BoilerLostCommunications:
                    return LanguageExtensions.Local("ActiveFaultBoilerCommunicationLostDescription");
                    // TZ device faults split by sensor or actuator and by low battery or lost
                    // communication, so each combination has its own key.
                    case FaultType.TZSensorLowBattery:
                    return LanguageExtensions.Local("ActiveFaultTempZoneSensorLowBatteryDescription");
                case FaultType.TZActuatorLostComms:
                    return LanguageExtensions.Local("ActiveFaultTempZoneActuatorCommunicationLostDescription");
                case FaultType.TZSensorLostComms:
                    return LanguageExtensions.Local("ActiveFaultTempZoneSensorCommunicationLostDescription");
                case FaultType.TZActuatorLowBattery:
                    return LanguageExtensions.Local("ActiveFaultTempZoneActuatorLowBatteryDescription");
                case FaultType.TZSensorFailed:
                    return LanguageExtensions.Local("ActiveFaultTempZoneSensorFailureDescription");
                // DHW faults follow the same sensor and actuator pattern as the TZ cases, with
                // DHWSensorFailure grouped under the sensor fault title elsewhere.
                case FaultType.DHWSensorLowBattery:
                    return LanguageExtensions.Local("ActiveFaultDHWSensorLowBatteryDescription");
                case FaultType.DHWActuatorLostComms:
                    return LanguageExtensions.Local("ActiveFaultDHWActuatorCommunicationLostDescription");
                case FaultType.DHWSensorLostComms:
                    return LanguageExtensions.Local("ActiveFaultDHWSensorCommunicationLostDescription");
                case FaultType.DHWSensorFailure:
                    return LanguageExtensions.Local("ActiveFaultDHWSensorFailureDescription");
                default:
                    return LanguageExtensions.Local("ActiveFaultUnknownFaultDescription");
            }
        }

        #endregion
    }
}
