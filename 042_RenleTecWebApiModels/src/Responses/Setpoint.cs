/*
 * A setpoint value together with its status and next time; each member is nullable.
 */
using System;

namespace RenleTec.WebApi.Models.Responses
{
    public class Setpoint
    {
        public decimal? Value { get; set; }

        public SetpointStatus? Status { get; set; }
        
        public DateTime? NextTime { get; set; }
    }
}
