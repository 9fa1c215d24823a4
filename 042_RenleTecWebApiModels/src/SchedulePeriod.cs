/*
 * One schedule period: the day, the period type, an int start time, a cancelled flag, and optional
 * heat and cool setpoints and fan mode, each left null when not given.
 */
namespace RenleTec.WebApi.Models
{
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	using RenleTec.WebApi.Models.Responses;


	public class SchedulePeriod
	{
		public PeriodDay Day { get; set; }
		public PeriodType PeriodType { get; set; }
		public int StartTime { get; set; }
		public bool IsCancelled { get; set; }
		public decimal? HeatSetpoint { get; set; }
		public decimal? CoolSetpoint { get; set; }
		public FanMode? FanMode { get; set; }
	}
}
