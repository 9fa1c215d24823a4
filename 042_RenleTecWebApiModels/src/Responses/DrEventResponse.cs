/*
 * An event with its start time, opt-out flags, optional heat and cool setpoint limits, phase and
 * properties. Its intervals each carry their own sequence number.
 */
using System.Collections.Generic;

namespace RenleTec.WebApi.Models.Responses
{
	public class DrEventResponse
	{
		public int EventID { get; set; }

		public System.DateTime StartTime { get; set; }

		public bool OptOutable { get; set; }

		public decimal? HeatSetpointLimit { get; set; }

		public decimal? CoolSetpointLimit { get; set; }

		public List<DrEventInterval> Intervals { get; set; }

		public DrPhase Phase { get; set; }

		public bool OptedOut { get; set; }
		
		public DrProperties Properties { get; set; }

	}
}
