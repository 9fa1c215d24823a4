/*
 * Request body of optional thermostat user settings, where a null property carries no value for
 * that setting.
 */
namespace RenleTec.WebApi.Models.Requests
{
    public class ThermostatUserSettingsRequest
    {
        public byte? Backlight { get; set; }

        public byte? Volume { get; set; }

        public bool? FeelsLike { get; set; }

        public bool? AIR { get; set; }
    }
}
