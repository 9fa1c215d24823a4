/*
 * Two schedule replies, for Dhw and zone schedules, each made of a list of switch points. Both are
 * tagged with the EMEA role through RequiredRoles.
 */
namespace RenleTec.WebApi.Models.Responses
{
using System.Collections.Generic;
using RenleTec.WebApi.Models;
using RenleTec.WebApi.Models.Requests;

	[RequiredRoles("EMEA")]
	public class EmeaDhwScheduleResponse
	{
		public List<EmeaDhwScheduleSwitchPoint> SwitchPoints { get; set; }
	}

	[RequiredRoles("EMEA")]
	public class EmeaZoneScheduleResponse
	{
		public List<EmeaZoneScheduleSwitchPoint> SwitchPoints { get; set; }
	}
}
