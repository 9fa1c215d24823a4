/*
 * Lists setpoint changes. Each records when it happened, a source string, and the old and new
 * system switch. It also holds the old and new status and value for both the heat and the cool
 * setpoint, and whether the comm task failed.
 */
using System;
using System.Collections.Generic;
using RenleTec.WebApi.Models;

namespace RenleTec.WebApi.Models.Responses
{
    public class SetPointUserInteractionResponse
    {
        public List<SetPointChange> SetPointChanges { get; set; }
    }

    /// <summary>
    /// One recorded change, with each setting stored as an Old/New pair so both sides can be
    /// compared.
    /// </summary>
    public class SetPointChange
    {
        public DateTime TimeOfChange { get; set; }
        
        public string SetpointChangeSource { get; set; }

        public SystemSwitch OldSystemSwitch { get; set; }

        public SystemSwitch NewSystemSwitch { get; set; }
        
        public SetpointStatus OldHeatSetPointStatus { get; set; }
        
        public SetpointStatus NewHeatSetPointStatus { get; set; }

        /// <summary>
        /// Setpoint values are plain decimals, not nullable, so a value that is never assigned
        /// reads as 0 rather than null.
        /// </summary>
        public decimal OldHeatSetPoint { get; set; }
        
        public decimal NewHeatSetPoint { get; set; }

        public SetpointStatus OldCoolSetPointStatus { get; set; }

        public SetpointStatus NewCoolSetPointStatus { get; set; }

        public decimal OldCoolSetPoint { get; set; }

        public decimal NewCoolSetPoint { get; set; }

        /// <summary>
        /// Defaults to false when not set.
        /// </summary>
        public bool CommTaskFailed { get; set; }
    }
}
