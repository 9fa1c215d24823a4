using System;
using RenleTec.WebApi.Models.EMEA.TemperatureControl.Enums;
namespace RenleTec.WebApi.Models.EMEA.TemperatureControl.Responses
{
    /// <summary>
    /// Current mode of the temperature control system, returned inside the system status.
    /// </summary>
    public class TemperatureControlSystemModeStatusResponse
    {
        /// <summary>
        /// Parameterless so that serializers can create the object.
        /// </summary>
        public TemperatureControlSystemModeStatusResponse()
        {
        }
                
        /// <summary>
        /// Deffines current temperature control system mode.
        /// </summary>
        public TemperatureControlSystemMode Mode { get; set; }
                
        /// <summary>
        /// For non-permanent time, defines end time.
        /// </summary>
        public DateTime? TimeUntil { get; set; }

        /// <summary>
        /// Defines mode heating mode permanenty.
        /// </summary>
        public bool IsPermanent { get; set; }
    }
}
