/*
 * Response describing a device's smart-away settings. It holds an active flag, a time of day and a
 * duration in hours. It also holds an input format string, an end time and optional end heat and
 * cool setpoints.
 */
using System;

namespace RenleTec.WebApi.Models.Responses
{
    public class SmartAwayResponse
    {
        public int DeviceID { get; set; }

	    public bool Active { get; set; }

	    public TimeSpan TimeOfDay { get; set; }

	    public double DurationInHours { get; set; }

	    public string InputFormat { get; set; }

	    public DateTime EndTime { get; set; }

	    public decimal? EndHeatSetPoint { get; set; }

	    public decimal? EndCoolSetPoint { get; set; }
    }
}
