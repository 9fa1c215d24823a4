/*
 * Fan replies: allowed modes as strings, changeable values holding an optional FanMode, and a
 * nullable running flag for when it is unknown. Also a one-touch action paired with its comm task
 * ID, and a mode capability with its allowed and default values.
 */
using System.Collections.Generic;

namespace RenleTec.WebApi.Models.Responses
{
	public class OneTouchActionResponse
	{
		public int OneTouchActionID { get; set; }

		public int CommTaskID { get; set; }
	}

	public class FanChangeableValues
	{
		public FanMode? Mode { get; set; }
	}

	public class FanModeCapabilityResponse
	{
		public List<string> AllowedValues { get; set; }

		public string DefaultValue { get; set; }
	}

	public class FanResponse
	{
		public List<string> AllowedModes { get; set; }

		public FanChangeableValues ChangeableValues { get; set; }
		
		public bool? FanRunning { get; set; }
	}
}
