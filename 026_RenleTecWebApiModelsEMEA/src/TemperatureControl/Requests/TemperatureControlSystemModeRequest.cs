using System;
using RenleTec.WebApi.Models.EMEA.TemperatureControl.Enums;

namespace RenleTec.WebApi.Models.EMEA.TemperatureControl.Requests
{
	/// <summary>
	/// Sets a system mode, either permanent or until a time.
	/// </summary>
	public class TemperatureControlSystemModeRequest
	{
		public TemperatureControlSystemModeRequest() {}

		/// <summary>
		/// Gets or sets the locked temperature control system mode.
		/// </summary>
		public TemperatureControlSystemMode? SystemMode { get; set; }

		/// <summary>
		/// Gets or sets the time of day stpecifying when the temperature control system will return to its installed mode.
		/// </summary>
		public DateTime? TimeUntil { get; set; }

		/// <summary>
		/// Gets or sets whether the current mode is to be applied indefinitely or until.
		/// </summary>
		public bool? Permanent { get; set; }
	}
}
