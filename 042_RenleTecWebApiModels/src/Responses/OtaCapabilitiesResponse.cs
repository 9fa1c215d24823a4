/*
 * Reports capabilities as two integer counts plus capability objects for heat, cool, humidifier
 * and dehumidifier setpoints and for fan mode.
 */
namespace RenleTec.WebApi.Models.Responses
{
    public class OtaCapabilitiesResponse
    {
        /// <summary>
        /// Plain ints, so these read as 0 when not set.
        /// </summary>
        public int MoreCommands { get; set; }
        
        public int MoreTimeTriggers { get; set; }

        public DecimalCapabilityResponse HeatSetpoint { get; set; }
        
        public DecimalCapabilityResponse CoolSetpoint { get; set; }
        
        public FanModeCapabilityResponse FanMode { get; set; }
        
        public DecimalCapabilityResponse HumidiferSetpoint { get; set; }
        
        public DecimalCapabilityResponse DehumidifierSetpoint { get; set; }
    }
}
