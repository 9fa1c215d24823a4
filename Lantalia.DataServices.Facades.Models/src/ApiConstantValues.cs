/*
 * Holds two int-backed enums whose numbers serve as codes: QuickActions, numbered 0 to 6, and
 * FaultType, numbered 0 to 60. Every member has its number written out, so moving a line changes
 * no value, but renumbering a member changes what stored or exchanged codes mean.
 */
namespace Lantalia.DataServices.Facades.Models
{
    using DataServices.Facades.Models.Enums;

    /// <summary>
    /// Values 0 to 6 match HeatingSystemMode in name and number, but not QuickActionType, where
    /// Away is 1 and HeatingOff is 4.
    /// </summary>
    public enum QuickActions
    {
        Auto = 0,
        /// <summary>
        /// Casting a QuickActionType straight to QuickActions would turn its Away, which is 1, into
        /// HeatingOff here, so values have to be mapped between the two by name.
        /// </summary>
        HeatingOff = 1,
        AutoWithEco = 2,
        Away = 3,
        DayOff = 4,
        AutoWithReset = 5,
        Custom = 6
    }

    /// <summary>
    /// The numbers are part of the contract: 3 to 23 equal the ActiveFaultType value plus 3, for
    /// example DHWSensorFailure 23 against 20.
    /// </summary>
    public enum FaultType
    {
        //Shared          
        ThermostatUnknownTime = 0,
        NeedToRegisterOnline = 1,
        WifiNoSignal = 2,

        /// <summary>
        /// The faults run in blocks: 3 and 4 for the gateway, 5 to 14 for the control system and
        /// boiler, 15 to 19 for zones, and 20 to 23 for hot water.
        /// </summary>
        GatewayCommunicationLost = 3,
        WifiGatewayCommunicationLost = 4,
        
        TempControlSystemCommunicationLost = 5,
        TempControlSystemControllerBatteryLow = 6,
        TempControlSystemSensorFailure = 7,
        OutdoorSensorLowBattery = 8,
        OutdoorSensorCommunicationLost = 9,
        ChValveCommunicationLost = 10,
        BoilerWaterPresureFailure = 11,
        BoilerServiceRequired = 12,
        BoilerInternalFault = 13,
        BoilerCommunicationLost = 14,

        TempZoneSensorLowBattery = 15,
        TempZoneActuatorCommunicationLost = 16,
        TempZoneSensorCommunicationLost = 17,
        TempZoneActuatorLowBattery = 18,
        TempZoneSensorFailure = 19,         
              
        DHWSensorLowBattery = 20,
        DHWActuatorCommunicationLost = 21,
        DHWSensorCommunicationLost = 22,
        DHWSensorFailure = 23,

        // Members the facades and the app use by these names.
        Appliances = 24,
        Balcony = 25,
        Bathroom_Products = 26,
        BoilerLostCommunications = 27,
        CHValveLostComms = 28,
        COMM_LOST = 29,
        Carpentry = 30,
        Cooker = 31,
        DHWActuatorLostComms = 32,
        DHWSensorLostComms = 33,
        Detector = 34,
        Electrical = 35,
        Extractor = 36,
        Fan = 37,
        Flooring = 38,
        Gas = 39,
        Grab_Rail = 40,
        Iron = 41,
        Lockout = 42,
        /// <summary>
        /// These later members have their own numbers even where a name looks like one above, such
        /// as LostGatewayComms 43 against GatewayCommunicationLost 3, so an equality test on one
        /// never matches the other.
        /// </summary>
        LostGatewayComms = 43,
        LostGatewayWCComms = 44,
        LostTCSystemComm = 45,
        LowControllerBattery = 46,
        NO_SYSTEM_RF_SIGNAL = 47,
        OutdoorSensorLostComms = 48,
        Pest_Control = 49,
        Plumbing = 50,
        Shower = 51,
        SystemCommunicationLost = 52,
        TZActuatorLostComms = 53,
        TZActuatorLowBattery = 54,
        TZSensorFailed = 55,
        TZSensorFailure = 56,
        TZSensorLostComms = 57,
        TZSensorLowBattery = 58,
        TimeAndTemperatureControlCommunicationLost = 59,
        /// <summary>
        /// The numbers 0 to 60 are all taken, so a new member needs 61 or higher.
        /// </summary>
        WEAK_SYSTEM_RF_SIGNAL = 60
    }
}
