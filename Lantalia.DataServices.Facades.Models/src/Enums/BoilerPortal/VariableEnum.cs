/*
 * Identifiers for boiler readings, counters and settings, each given an explicit number from 1 to
 * 28 so the stored values stay fixed even if members are reordered.
 */
namespace Lantalia.DataServices.Facades.Models.Enums.BoilerPortal
{
    public enum VariableEnum {        
        /// <summary>
        /// Numbering starts at 1, so default(VariableEnum), which is 0, matches no named member,
        /// and Enum.IsDefined returns false for it.
        /// </summary>
        BoilerWaterTemp = 1,
        WaterPressure = 2,
        BurnerFlameOn = 3,
        BurnerStartsInDHW = 4,
        BurnerStarts = 5,
        UnsuccessfulBurnerStarts = 6,
        RoomTemperature = 7,
        HeatingSetpoint = 8,
        CoolingSetpoint = 9,
        SetpointMode = 10,
        RelativeModulationLevel = 11,
        DHWFlowRate = 12,
        DHWTemperature = 13,
        ReturnWaterTemperature = 14,
        OEMDiagnosticCode = 15,
        FlameSignalTooLow = 16,
        DHWPumpValveStarts = 17,
        DHWPumpValveOperationHours = 18,
        DHWBurnerOperationHours = 19,
        CHPumpStarts = 20,
        CHPumpOperationHours = 21,
        FaultFlags = 22,
        DHWSetpoint = 23,
        MaxCHSetpoint = 24,
        SlaveConfiguration = 25,
        MaxCapacity_MinModLevel = 26,
        SlaveVersion = 27,
        Status = 28,
    }
}
