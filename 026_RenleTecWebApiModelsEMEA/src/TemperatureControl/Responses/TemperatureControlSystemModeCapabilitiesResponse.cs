using System;
using RenleTec.WebApi.Models.EMEA.TemperatureControl.Enums;
namespace RenleTec.WebApi.Models.EMEA.TemperatureControl.Responses
{
    /// <summary>
    /// Capabilities of one system mode, so a client can offer only the timing choices the system
    /// accepts for that mode.
    /// </summary>
    public class TemperatureControlSystemModeCapabilitiesResponse
    {
        /// <summary>
        /// The public parameterless constructor lets serializers create the object and fill its
        /// properties.
        /// </summary>
        public TemperatureControlSystemModeCapabilitiesResponse()
        {
        }
                
        /// <summary>
        /// Represent avaliable heating mode.
        /// </summary>

        public TemperatureControlSystemMode SystemMode { get; set; }

        /// <summary>
        /// Determines if that mode is avaliable for installation in permanent timing mode.
        /// </summary>
        public bool CanBePermanent { get; set; }
                
        /// <summary>
        /// Determines if that mode is avaliable for installation in temporary timing mode.
        /// </summary>
        public bool CanBeTemporary { get; set; }

        /// <summary>
        /// Represent maximum TimeSpan structure available for selected mode.
        /// </summary>
        public TimeSpan? MaxDuration { get; set; }

        /// <summary>
        /// Represent time step precision avaliable for selected mode.
        /// </summary>        
        public TimeSpan? TimingResolution { get; set; }

        /// <summary>
        /// Represent avaliable timing mode for selected.
        /// </summary>        
        public TemperatureControlSystemTimingMode? TimingMode { get; set; }


    }
}
