/*
 * Groups user settings, home/away setpoints and a ventilation mode into one response;
 * VentilationMode is declared nullable.
 */
namespace RenleTec.WebApi.Models.Responses
{
    public class IsuSettingsResponse
    {
        public ThermostatUserSettingsResponse UserSettings { get; set; }

        public HomeAwaySetPoints HomeAwaySetPoints { get; set; }

        public VentilationModeResponse? VentilationMode { get; set; }
    }
}
