/*
 * Maps each FaultType to a localized title for fault display. Lost-communication, low-battery and
 * sensor-fault kinds each share one generic title. The three boiler faults listed last each get
 * their own title. Any other value gets the unknown-fault title. Only the forward direction is
 * overridden here.
 */
using System;
using MvvmCross.Platform.Converters;
using Lantalia.DataServices.Facades.Models;
using Jallavik.Localisation;


namespace Lantalia.App.Core.Converters
{
    public class FaultTypeToTitleValueConverter : MvxValueConverter<FaultType, string>
    {
        #region implemented abstract members of MvxValueConverter

        protected override string Convert(FaultType value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            switch (value)
            {
                // Every lost-communication kind, whether gateway, system, sensor, actuator, boiler
                // or valve, resolves to the same key.
                case FaultType.LostGatewayComms:
                case FaultType.LostGatewayWCComms:
                case FaultType.LostTCSystemComm:
                case FaultType.OutdoorSensorLostComms:
                case FaultType.BoilerLostCommunications:
                case FaultType.TZSensorLostComms:
                case FaultType.TZActuatorLostComms:
                case FaultType.DHWSensorLostComms:
                case FaultType.DHWActuatorLostComms:
                case FaultType.CHValveLostComms:
                    return LanguageExtensions.Local("ActiveFaultGenericLostCommunicationTitle");
                // Controller, outdoor sensor, zone sensor, zone actuator and hot-water sensor
                // battery warnings all share this title.
                case FaultType.LowControllerBattery:
                case FaultType.OutdoorSensorLowBattery:
                case FaultType.TZSensorLowBattery:
                case FaultType.TZActuatorLowBattery:
                case FaultType.DHWSensorLowBattery:
                    return LanguageExtensions.Local("ActiveFaultGenericLowBatteryTitle");
                // TZSensorFailure and TZSensorFailed both land here with DHWSensorFailure, so they
                // read the same to the user.
                case FaultType.TZSensorFailure:
                case FaultType.TZSensorFailed:
                case FaultType.DHWSensorFailure:
                    return LanguageExtensions.Local("ActiveFaultGenericSensorFaultTitle");
                // Each boiler fault has its own key. A boiler fault that is not listed here falls
                // to the default title.
                case FaultType.BoilerWaterPresureFailure:
                    return LanguageExtensions.Local("ActiveFaultBoilerWaterPresureFailureTitle");
                case FaultType.BoilerServiceRequired:
                    return LanguageExtensions.Local("ActiveFaultBoilerServiceRequiredTitle");
                case FaultType.BoilerInternalFault:
                    return LanguageExtensions.Local("ActiveFaultBoilerInternalFaultTitle");
				// Any value not listed, including numbers cast to FaultType, gets the unknown
				// title rather than throwing.
				default:
                    return LanguageExtensions.Local("ActiveFaultUnknownFaultTitle");
            }
        }

        #endregion
    }
}
