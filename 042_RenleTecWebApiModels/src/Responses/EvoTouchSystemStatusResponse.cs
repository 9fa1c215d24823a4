/*
 * Only the system device ID and the quick-action fields, tagged with the EMEA role.
 */
namespace RenleTec.WebApi.Models.Responses
{
using System;

	[RequiredRoles("EMEA")]
	public class EvoTouchSystemStatusResponse
	{
		public int SystemDeviceID { get; set; }
		public string QuickAction { get; set; }
		public DateTime? QuickActionNextTime { get; set; }
	}
}
