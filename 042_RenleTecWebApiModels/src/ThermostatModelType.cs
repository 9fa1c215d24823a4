/*
 * Thermostat model identifiers. UNKNOWN is 0 and so is the default value of the type; the listed
 * models count up from there.
 */
namespace RenleTec.WebApi.Models
{
    /// <summary>
    /// This enum describes thermostat models.
    /// </summary>
    public enum ThermostatModelType
    {
        /// <summary>
        /// Implicit numbering starts here at 0, so ALTO_TRADE ends up as 29.
        /// </summary>
        UNKNOWN,
        FOCUS_PRO_REDLINK,
        PRESTIGE_REDLINK,
        GOLDILOCKS_WIFI_RETAIL,
        BEACON_WIFI_TRADE,
        SONIC_REDLINK,
        DUO_REDLINK_1H1C,
        EIM_IAQ,
        LEDNICE,
        FOCUS_PRO_WIFI_RETAIL,
        BAILY_THERMOSTAT,
        FINLAY_THERMOSTAT,
        BEACON_WIFI_OPOWER,
        DUO_REDLINK_3H2C_NO_HUM,
        DUO_REDLINK_3H2C_HUM,
        FOSSIL_REDLINK,
        GOLDILOCKS_WIFI_OPOWER,
        MINISPLIT,
        MANHATTAN,
        FOCUS_PRO_WIFI_TRADE,
        ALTO_ERETAIL,
        SARATOGA_LIGHT,
        RED_LANTERN,
        GOLDILOCKS_WIFI_ETAILER,
        FOCUS_PRO_WIFI_ETAILER,
        MANHATTAN_ETAILER,
        HONEYBADGER_BETTER_RETAIL,
        HONEYBADGER_BETTER_TRADE,
        ALTO_RETAIL,
        ALTO_TRADE,
        /// <summary>
        /// Set explicitly to 1000 and 1001, so adding members before this line does not change
        /// these two codes.
        /// </summary>
        EVO_TOUCH_SYSTEM = 1000,
        DOMESTIC_HOT_WATER = 1001
    }
}
