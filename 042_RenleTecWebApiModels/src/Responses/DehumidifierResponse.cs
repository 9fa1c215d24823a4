/*
 * Upper and lower limits as bytes, flags for whether the setpoint and mode can change, and the
 * changeable mode and setpoint values.
 */
namespace RenleTec.WebApi.Models.Responses
{
	public class DehumidifierResponse
	{
		public int DeviceId { get; set; }
		public byte UpperLimit { get; set; }
		public byte LowerLimit { get; set; }
		public bool CanChangeSetPoint { get; set; }
		public bool CanChangeMode { get; set; }
		public HumDehumChangeableValuesResponse ChangeableValues { get; set; }
	}
}
