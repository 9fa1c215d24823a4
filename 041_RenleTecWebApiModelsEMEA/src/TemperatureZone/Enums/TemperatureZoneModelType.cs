/*
 * Codes zone hardware kinds. The values from 0x00 to 0x24 repeat those of
 * TemperatureControlSystemModelType, name for name.
 */
namespace RenleTec.WebApi.Models.EMEA.TemperatureZone.Enums
{
    /// <summary>
    /// Specifies the system hardware which the associated TemperatureZone uses.
    /// </summary>
    public enum TemperatureZoneModelType
    {
        Unknown = 0x00,

        FocusProRedlink = 0x01,
        PrestigeRedlink = 0x02,

        /// <summary>
        /// (WiFi thermostat)
        /// </summary>
        VisionProWifiRetail = 0x03,
        VisionProWifiTrade = 0x04,
        FocusProWifiRetail = 0x09,
        Manhattan = 0x12,
        FocusProWifiTrade = 0x13,
        AltoERetail = 0x14,
        Saratoga = 0x15,
        FocusProWifiEtailer = 0x18,
        ManhattanEtailer = 0x19,

        AltoRetail = 0x1C,
        AltoTrade = 0x1D,
        Coll = 0x1F,
        Stratus = 0x22,
        Brooklyn = 0x23,
        Sydney = 0x24,

        /// <summary>
        /// These are 1002, 1003 and 1004. RoundModulation is 1003 in both enums.
        /// </summary>
        HeatingZone = 0x3EA, 
        RoundModulation = 0x3EB, 
        RoundWireless = 0x3EC
    }
}
