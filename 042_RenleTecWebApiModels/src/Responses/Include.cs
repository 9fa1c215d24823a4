/*
 * Flags marking which optional data sections to return, combined with bitwise OR; for example,
 * Thermostat plus Schedule gives 1 + 1024 = 1025.
 */
using System;

namespace RenleTec.WebApi.Models.Responses
{
    [Flags]
    public enum Include
    {
        /// <summary>
        /// Zero sets no bit, so HasFlag(NotUsed) is true for every value.
        /// </summary>
        NotUsed = 0x000,
        Thermostat = 1 << 0x000,
        ThermostatChangeableValues = 1 << 0x001,
        SmartAway = 1 << 0x002,
        OtaCapabilities = 1 << 0x003,
        HomeAwaySetpoints = 1 << 0x004,
        OneTouchButtons = 1 << 0x005,
        SystemConfiguration = 1 << 0x006,
        FanData = 1 << 0x008,
        Schedule = 1 << 0x00A,
        AlertSettings = 1 << 0x00B,
        Humidifier = 1 << 0x00C,
        Dehumidifier = 1 << 0x00D,
        Contractor = 1 << 0x00E
    }
}
