/*
 * An interval record with a sequence number, a duration in seconds, and optional heat and cool
 * setpoints, deltas and duty cycle. Each optional value may be left null. These are public fields
 * rather than properties.
 */
namespace RenleTec.WebApi.Models
{
	public class DrEventInterval
	{
		public int SequenceNumber;

		public decimal? HeatSetpointC;
		public decimal? CoolSetpointC;
		public decimal? HeatDeltaC;
		public decimal? CoolDeltaC;

		public decimal? DutyCycle;
		public int DurationSeconds;
	}
}
