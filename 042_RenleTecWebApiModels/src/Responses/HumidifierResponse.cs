/*
 * Humidifier limits and change flags, with an optional deadband and FrostIndex.
 * HumDehumChangeableValuesResponse is defined here and also serves DehumidifierResponse; it gives
 * the mode as a string and an optional byte setpoint.
 */
namespace RenleTec.WebApi.Models.Responses
{
	public class HumDehumChangeableValuesResponse
	{
		public string Mode { get; set; }
		public byte? Setpoint { get; set; }
	}

	public class HumidifierResponse
	{
		public int DeviceId { get; set; }
		public byte UpperLimit { get; set; }
		public byte LowerLimit { get; set; }

		public byte? Deadband { get; set; }
		public bool CanChangeSetPoint { get; set; }
		public bool CanChangeMode { get; set; }
		public HumDehumChangeableValuesResponse ChangeableValues { get; set; }
		public byte? FrostIndex { get; set; }
	}
}
