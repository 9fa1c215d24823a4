/*
 * Alert settings for one system. Fault, normal, gateway-communication, EvoTouch-communication and
 * comm-task conditions each have an active flag, and every condition except normal also has a
 * count in hours or minutes. EvoTouchCommunicationFailureActive pairs with
 * EvoTouchCommunicationLostHours.
 */
namespace RenleTec.WebApi.Models.Responses
{
	public class EvoTouchAlertSettingsResponse
	{
		public int SystemID { get; set; }

		public bool FaultConditionExistsActive { get; set; }
		public int FaultConditionExistsHours { get; set; }

		public bool NormalConditionsActive { get; set; }

		public bool GatewayCommunicationLostActive { get; set; }
		public int GatewayCommunicationLostHours { get; set; }

		public bool EvoTouchCommunicationFailureActive { get; set; }
		public int EvoTouchCommunicationLostHours { get; set; }

		public bool CommTaskFailureActive { get; set; }
		public int CommTaskFailureMinutes { get; set; }
	}
}
