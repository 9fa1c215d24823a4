/*
 * Request body wrapping a list of DHW schedule switch points, null until assigned.
 */
using System.Collections.Generic;

namespace RenleTec.WebApi.Models.Requests
{
	public class EmeaDhwScheduleRequest
	{
		public List<EmeaDhwScheduleSwitchPoint> SwitchPoints { get; set; }
	}
}
