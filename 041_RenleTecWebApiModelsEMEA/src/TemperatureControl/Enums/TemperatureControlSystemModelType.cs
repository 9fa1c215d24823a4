/*
 * Codes system hardware kinds with explicit values: small hexadecimal numbers up to 0x24 with gaps
 * between them, then a block at 1000 and above. Unknown is 0, which is also the enum's default
 * value.
 */
namespace RenleTec.WebApi.Models.EMEA.TemperatureControl.Enums
{
    /// <summary>
    /// Specifies the system hardware which the associated TemperatureControlSystem uses.
    /// </summary>
    public enum TemperatureControlSystemModelType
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
        /// 0x3E8 is 1000 and RoundModulation's 0x3EB is 1003. The next block starts at 1005, so
        /// 1001, 1002 and 1004 have no member here.
        /// </summary>
        EvoTouch = 0x3E8,
        RoundModulation = 0x3EB,

        // Members the facades and the app use by these names.
        ATC_931_NET21 = 1005,
        ATC_931_RF2_NET21 = 1006,
        ATC_932_V8_NET21 = 1007,
        ATC_932_V8_RF2_NET21 = 1008,
        BDR_THERM_UNKNOWN_DHW = 1009,
        DTS92 = 1010,
        EvoTouchSTRF = 1011,
        EvoTouchSTRFGateway_2020 = 1012,
        EvoTouchSTRFGateway_2020Alternate = 1013,
        EvoTouchSTR_Beecham = 1014,
        EvoTouch_SCB = 1015,
        HCC_Special_with_non_evolution_zones = 1016,
        HCC_Special_with_non_evolution_zones_v2 = 1017,
        LeopardWebTouch = 1018,
        RTC_TPI_MWL2100 = 1019,
        RTC_TPI_with_UK_scheduling_with_graphic = 1020,
        Sundial_RF_BroadcastOnly = 1021
    }
}
