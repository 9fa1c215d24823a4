/*
 * Lists the kinds of active fault, in groups for the gateway, the control system and boiler, the
 * temperature zones, and hot water.
 */
namespace Lantalia.DataServices.Facades.Models.Enums
{
    public enum ActiveFaultType
    {   
        /// <summary>
        /// Each later member counts up by one from this zero, so inserting or reordering members
        /// changes the numbers of those after it.
        /// </summary>
        GatewayCommunicationLost = 0,
        WifiGatewayCommunicationLost,

        TempControlSystemCommunicationLost,
        TempControlSystemControllerBatteryLow,
        TempControlSystemSensorFailure,
        OutdoorSensorLowBattery,
        OutdoorSensorCommunicationLost,
        ChValveCommunicationLost,
        BoilerWaterPresureFailure,
        BoilerServiceRequired,
        BoilerInternalFault,
        BoilerCommunicationLost,

        TempZoneSensorLowBattery,
        TempZoneActuatorCommunicationLost,
        TempZoneSensorCommunicationLost,
        TempZoneActuatorLowBattery,
        TempZoneSensorFailure,

        DHWSensorLowBattery,
        DHWActuatorCommunicationLost,
        DHWSensorCommunicationLost,
        /// <summary>
        /// The implicit count already reaches 20 here, so this value matches it; adding a member
        /// above would give two members the value 20.
        /// </summary>
        DHWSensorFailure= 20
    }
}
