/*
 * Gives each fault, alert and reminder condition a fixed integer code, grouped by device or
 * subsystem: controllers, boilers, zones, diagnostics, thermostats, reminders, dry contacts,
 * sensors, humidifiers, air handlers, heat pumps, air conditioners, furnaces and hot water. Some
 * members have an explicit value, and the rest take the previous value plus one. Together the
 * codes run from 0 to 199 with no gap and no repeat. The number is what identifies each member, so
 * inserting a member into an implicitly numbered run renumbers everything after it, up to the next
 * explicit value.
 */
namespace RenleTec.WebApi.Models.EMEA.Common.Enums
{
    public enum FaultType
    {
        /// <summary>
        /// Controller Alerts
        /// </summary>
        GatewayCommunicationLost = 0,
        WifiGatewayCommunicationLost = 1,

        /// <summary>
        /// Temperature Controller
        /// </summary>
        TempControlSystemCommunicationLost = 2,
        TempControlSystemControllerBatteryLow = 3,
        TempControlSystemSensorFailure = 4,
        OutdoorSensorLowBattery = 5,
        OutdoorSensorCommunicationLost = 6,

        /// <summary>
        /// Boiler
        /// </summary>
        ChValveCommunicationLost = 7,
        BoilerWaterPresureFailure = 8,
        BoilerServiceRequired = 9,
        BoilerInternalFault = 10,
        BoilerCommunicationLost = 11,
        /// <summary>
        /// Zone sensors and actuators
        /// </summary>
        TempZoneSensorLowBattery = 12,
        TempZoneActuatorCommunicationLost = 13,
        TempZoneSensorCommunicationLost = 14,
        TempZoneActuatorLowBattery = 15,
        TempZoneSensorFailure = 16,

        /// <summary>
        /// Diagnostic Centers
        /// </summary>
        DiagHeatFailedCall = 17,
        DiagHeatFailedCallUtility = 18,
        DiagHeatUnderPerformance = 19,
        DiagHeatUnderPerformanceUtility = 20,
        DiagHeatOverPerformance = 21,
        DiagCoolFailedCallUtility = 22,
        DiagCoolUnderPerformanceUtility = 23,
        DiagCoolOverPerformance = 24,

        /// <summary>
        /// Heat Pump
        /// </summary>
        HpFailure = 25,

        /// <summary>
        /// Thermostat
        /// </summary>
        ThermostatCoinCellBatteryDead = 26,
        /// <summary>
        /// Numbering is implicit from here: RfDuplicateId is 27 and each following member adds one,
        /// so ThermostatUnknownTime is 32.
        /// </summary>
        RfDuplicateId,
        RfReinitialized,
        RfToolkitNotRespondingHost,
        RfToolkitNotRespondingClient,
        ThermostatMemoryError,
        ThermostatUnknownTime,

        /// <summary>
        /// The explicit 33 matches the count of the run above. Inserting a member into that run
        /// would also give ThermostatUnknownTime 33, and two names would share one code.
        /// </summary>
        ACoilLowTempCutoff = 33,
        /// <summary>
        /// Implicit again: these two members are 34 and 35, which leads into the explicit 36.
        /// </summary>
        ThermostatInternalSensorFailure,
        RfTheromstatOutOfSyncWithHost,
        WiredIndoorTempSensorFailure = 36,
        /// <summary>
        /// These are 37, 38 and 39 by implicit numbering, ending just before the reminder block at
        /// 40.
        /// </summary>
        WiredOutdoorTempSensorFailure,
        WiredDischargeTempSensorFailure,
        WiredReturnTempSensorFailure,

        /// <summary>
        /// Reminders
        /// </summary>
        ReminderTimerFilter1 = 40,
        /// <summary>
        /// Implicit values 41 through 51, so ReminderTimerEacPostFilter is 51, one below the
        /// explicit 52 that follows.
        /// </summary>
        ReminderTimerFilter2,
        ReminderTimerHumCleanTank,
        ReminderTimerHumPad,
        ReminderTimerDehumFilter,
        ReminderTimerVentCore,
        ReminderTimerVentFilter,
        ReminderTimerUvBulb1,
        ReminderTimerUvBulb2,
        ReminderTimerEacCells,
        ReminderTimerEacPreFilter,
        ReminderTimerEacPostFilter,

        /// <summary>
        /// Dry Contact Sensors
        /// </summary>
        DryContactFullDrainPan = 52,
        /// <summary>
        /// Values 53 to 58, so DryContactCustom is 58.
        /// </summary>
        DryContactDirtyFilter,
        DryContactWaterLeak,
        DryContactSystemShutdownAlert,
        DryContactService,
        DryContactFanFailure,
        DryContactCustom,

        InstallerCustomReminder1 = 59,
        /// <summary>
        /// Values 60 to 68, so InstallerCustomReminder10 is 68.
        /// </summary>
        InstallerCustomReminder2,
        InstallerCustomReminder3,
        InstallerCustomReminder4,
        InstallerCustomReminder5,
        InstallerCustomReminder6,
        InstallerCustomReminder7,
        InstallerCustomReminder8,
        InstallerCustomReminder9,
        InstallerCustomReminder10,

        /// <summary>
        /// Optional accessories
        /// </summary>
        /// <remarks>
        /// Outdoor Air Sensor
        /// </remarks>
        OasNeedsToBeEnrolled = 69,
        /// <summary>
        /// Values 70, 71 and 72.
        /// </summary>
        OasLowBattery,
        OasCommError,
        OasSensorFailure,

        /// <summary>
        /// Universal Input (Sense From Here)
        /// </summary>
        RuiSenseFromHereLimitExceeded = 73,
        /// <summary>
        /// Value 74.
        /// </summary>
        RuiSenseFromHereCommError,

        /// <summary>
        /// Indoor Air Sensor
        /// </summary>
        Ias1LowBattery = 75,
        /// <summary>
        /// Ias2LowBattery through Ias6LowBattery are 76 to 80. The CommError members for sensors 1
        /// to 6 are 81 to 86, and the SensorFailure members are 87 to 92. Reordering these lines
        /// changes which sensor number each code belongs to.
        /// </summary>
        Ias2LowBattery,
        Ias3LowBattery,
        Ias4LowBattery,
        Ias5LowBattery,
        Ias6LowBattery,
        Ias1CommError,
        Ias2CommError,
        Ias3CommError,
        Ias4CommError,
        Ias5CommError,
        Ias6CommError,
        Ias1SensorFailure,
        Ias2SensorFailure,
        Ias3SensorFailure,
        Ias4SensorFailure,
        Ias5SensorFailure,
        Ias6SensorFailure,

        /// <summary>
        /// Humidifier
        /// </summary>
        HumNeedsToBeEnrolled = 93,
        /// <summary>
        /// Values 94 to 110 in order, so HumDrainAutoError is 110 and the air handler block starts
        /// right after it at 111.
        /// </summary>
        HumCommError,
        HumServiceError,
        HumFillError,
        HumCleanError,
        HumTempSensorError,
        HumWaterLevelError,
        HumOverheatError,
        HumLowVoltageError,        
        HumOverfillError,
        HumHvacError,
        HumWeldClosedError,
        HumWeldOpenError,
        HumAmbientTempError,
        HumDrainManualError,
        HumHeatElementError,
        HumNoAirflowError,
        HumDrainAutoError,

        /// <summary>
        /// Air Handlers
        /// </summary>
        AirHandlerHtrTooLarge = 111,
        AirHandlerHtrTooSmall = 112,
        AirHandlerNoHtrMatch = 113,
        AirHandlerInternalFault = 114,
        AirHandlerNoNetData = 115,
        AirHandlerInvalidData = 116,
        AirHandlerInvalidMcData = 117,
        AirHandlerMotorNotRun = 118,
        AirHandlerMotorComm = 119,
        AirHandlerMotorMismatch = 120,
        AirHandlerMotorLimits = 121,
        AirHandlerMotorTrips = 122,
        AirHandlerMtrLckdRotor = 123,
        AirHandlerMotorVolts = 124,
        AirHandlerMotorParams = 125,
        AirHandlerUnknown = 126,

        /// <summary>
        /// Heat Pump
        /// </summary>
        HeatPumpCoilSensorFlt = 127,
        HeatPumpBlownFuse = 128,
        HeatPumpInternalFault = 129,
        HeatPumpNoIdAirflow = 130,
        HeatPumpNotNetData = 131,
        HeatPumpInvalidData = 132,
        HeatPumpInvalidSystem = 133,
        HeatPumpInvalidConfig = 134,
        HeatPumpInvalidMcData = 135,
        HeatPumpLpsLockout = 136,
        HeatPumpHpsLockout = 137,
        HeatPumpLockedRotor = 138,
        HeatPumpOpenCircuit = 139,
        HeatPumpOpenStart = 140,
        HeatPumpOpenStartLock = 141,
        HeatPumpOpenRun = 142,
        HeatPumpOpenRunLock = 143,
        HeatPumpUnknown = 144,

        /// <summary>
        /// Air conditioner
        /// </summary>
        AirConditionerCoilSensorFlt = 145,
        AirConditionerBlownFuse = 146,
        AirConditionerInternalFault = 147,
        AirConditionerNoIdAirflow = 148,
        AirConditionerNotNetData = 149,
        AirConditionerInvalidData = 150,
        AirConditionerInvalidSystem = 151,
        AirConditionerInvalidConfig = 152,
        AirConditionerInvalidMcData = 153,
        AirConditionerLpsLockout = 154,
        AirConditionerHpsLockout = 155,
        AirConditionerLockedRotor = 156,
        AirConditionerOpenCircuit = 157,
        AirConditionerOpenStart = 158,
        AirConditionerOpenStartLock = 159,
        AirConditionerOpenRun = 160,
        AirConditionerOpenRunLock = 161,
        AirConditionerUnknown = 162,

        /// <summary>
        /// Furnace
        /// </summary>
        FurnaceInternalFault = 163,
        FurnaceLockout = 164,
        FurnacePs1Closed = 165,
        FurnacePs1Open = 166,
        FurnaceHighLimitOpen = 167,
        FurnaceImproperFlame = 168,
        FurnaceWeakFlame = 169,
        FurnaceIgniterFault = 170,
        FurnaceReversedPlty = 171,
        FurnaceAuxAlarmFault = 172,
        FurnaceNoNetData = 173,
        FurnaceInvalidData = 174,
        FurnaceInvalidMcData = 175,
        FurnaceMotorNotRun = 176,
        FurnaceMotorComm = 177,
        FurnaceMotorMismatch = 178,
        FurnaceMotorLimits = 179,
        FurnaceMotorTrips = 180,
        FurnaceMtrLckdRotor = 181,
        FurnaceMotorVolts = 182,
        FurnaceMotorParams = 183,
        FurnaceUnknown = 184,

        /// <summary>
        /// Thermostat
        /// </summary>
        ThermostatWallplateDisconnect = 185,
        NeedToRegisterOnline = 186,
        WifiConnectionLost = 187,
        WifiInternetConnectionLost = 188,
        WifiNoSignal = 189,
        /// <summary>
        /// Implicit 190, 191 and 192, which fill the range up to the explicit 193.
        /// </summary>
        ThermostatBatteryLow,
        ThermostatBatteryVeryLow,
        ThermostatBatteryCritical,

        /// <summary>
        /// Fault types for DHW sensor
        /// </summary>
        DHWSensorLowBattery = 193,
        DHWActuatorCommunicationLost = 194,
        DHWSensorCommunicationLost = 195,
        DHWSensorFailure = 196,

        // Members the facades and the app use by these names.
        CommsFault = 197,
        TimeAndTemperatureControlCommunicationLost = 198,
        WEAK_SYSTEM_RF_SIGNAL = 199
    }
}
