/*
 * A single alert summary with its type, optional location and device IDs, an acknowledgement flag,
 * and short and long texts.
 */
namespace RenleTec.WebApi.Models.Responses
{
	public class AlertResponse
	{
		public int AlertID { get; set; }

		public AlertType Type { get; set; }

		public int? LocationID { get; set; }

		public int? DeviceID { get; set; }

		public bool CanBeAcknowledged { get; set; }

		public string ShortText { get; set; }

		public string LongText { get; set; }
	}
}
