/*
 * Response with backlight and volume levels, their maximum values, and two flags. Every member is
 * a nullable byte or bool.
 */
namespace RenleTec.WebApi.Models.Responses
{
    public class ThermostatUserSettingsResponse
    {
        public byte? Backlight { get; set; }

        public byte? MaxBacklight { get; set; }

        public byte? Volume { get; set; }

        public byte? MaxVolume { get; set; }

        public bool? FeelsLike { get; set; }

        public bool? AIR { get; set; }
    }
}
