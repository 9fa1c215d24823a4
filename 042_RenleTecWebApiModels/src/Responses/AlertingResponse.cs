/*
 * An alert entry with its category, code, device, creation time and optional current and limit
 * values. Units is nullable, so values may arrive without units.
 */
namespace RenleTec.WebApi.Models.Responses
{
	using System;

	public class AlertingResponse
	{
		public int AlertID { get; set; }

		public AlertCategory Category { get; set; }

		public string AlertCode { get; set; }

		public int DeviceID { get; set; }

		public bool CanBeAcknowledged { get; set; }

		public DateTime CreatedAt { get; set; }

		public decimal? CurrentValue { get; set; }

		public decimal? LimitValue { get; set; }

		public DisplayedUnits? Units { get; set; }
	}
}
