using System;

namespace RenleTec.WebApi.Models.Requests
{
	/// <summary>
	/// Heat setpoint that starts at this day and time.
	/// </summary>
	public class EmeaZoneScheduleSwitchPoint
	{
		/// <summary>
		/// The day of switch point.
		/// </summary>
		public DayOfWeek Day { get; set; }

		/// <summary>
		/// The time of switch point.
		/// </summary>
		public TimeSpan TimeOfDay { get; set; }

		/// <summary>
		/// Heat Set Point.
		/// </summary>
		public decimal HeatSetPoint { get; set; }
	}
}
