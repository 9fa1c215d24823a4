using RenleTec.WebApi.Models.Responses;
using System;
namespace RenleTec.WebApi.Models.Requests
{
	/// <summary>
	/// At Day and TimeOfDay the hot water switches to State and stays there until the next switch
	/// point.
	/// </summary>
	public class EmeaDhwScheduleSwitchPoint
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
		/// DHW State.
		/// </summary>
		public DhwState State { get; set; }
	}
}
