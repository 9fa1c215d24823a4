using System;
using System.Collections.Generic;

namespace RenleTec.WebApi.Models.Requests
{
    /// <summary>
    /// Demand-response event; setpoint limits must be given both together or not at all.
    /// </summary>
    public class DrEventRequest
    {
        public int EventID { get; set; }

        /// <summary>
        /// The time to start the load response event
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// If true the event can be canceled by a User. If false it cannot be canceled.
        /// </summary>
        public bool OptOutable { get; set; }

        /// <summary>
        /// The minimum heat setpoint allowed for the entire duration of the event. This is in the thermostat's display unit.
        /// If this is specified then CoolSetpointLimit must be as well.
        /// </summary>
        public decimal? HeatSetpointLimit { get; set; }

        /// <summary>
        /// The maximum cool setpoint allowed for the entire duration of the event. This is in the thermostat's display unit.
        /// If this is specified then HeatSetpointLimit must be as well.
        /// </summary>
        public decimal? CoolSetpointLimit { get; set; }

        /// <summary>
        /// The thermostat will modify the duration of its LR event by a random number between to 0 to RandomizationInterval minutes.
        /// This value is used to ensure that thermostats do not respond to and end events in waves.
        /// </summary>
        public int RandomizationInterval { get; set; }

        /// <summary>
        /// The off and on intervals that make up the event.
        /// </summary>
        public List<DrEventInterval> Intervals { get; set; }
    }
}
