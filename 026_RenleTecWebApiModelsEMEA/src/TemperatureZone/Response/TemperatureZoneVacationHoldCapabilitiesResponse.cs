using System;
namespace RenleTec.WebApi.Models.EMEA.TemperatureZone.Response
{
    /// <summary>
    /// Vacation hold options of a zone. Null durations mean that no limit is given.
    /// </summary>
    public class TemperatureZoneVacationHoldCapabilitiesResponse
    {
        public TemperatureZoneVacationHoldCapabilitiesResponse()
        {
        }
                
        /// <summary>
        /// Represent capability to change already set vacation hold.
        /// </summary>
        public bool IsChangeable {  get; set;}
                
        /// <summary>
        /// Represent capability to cancel already set vacation hold.
        /// </summary>
        public bool IsCancelable {  get; set;}

        /// <summary>
        /// Represent minimum TimeSpan structure available. 
        /// </summary>
        public TimeSpan? MinDuration {  get; set; }        

        /// <summary>
        /// Represent maximum TimeSpan structure available.
        /// </summary>        
        public TimeSpan ? MaxDuration {  get; set; }

        /// <summary>
        /// Represent time step precision avaliable.
        /// </summary>
      
        public TimeSpan? TimingResolution { get; set; }

    }
}
