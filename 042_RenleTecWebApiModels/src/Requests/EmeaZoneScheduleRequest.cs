/*
 * Request body wrapping a list of zone schedule switch points, null until assigned.
 */
using System.Collections.Generic;

namespace RenleTec.WebApi.Models.Requests
{
	public class EmeaZoneScheduleRequest
	{
		public List<EmeaZoneScheduleSwitchPoint> SwitchPoints { get; set; }
	}
}
