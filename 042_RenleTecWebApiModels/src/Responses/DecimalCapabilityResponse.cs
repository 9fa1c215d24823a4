/*
 * Gives the minimum, maximum and default values for a decimal setting.
 */
namespace RenleTec.WebApi.Models.Responses
{
	public class DecimalCapabilityResponse
	{
		public decimal MinValue { get; set; }
		public decimal MaxValue { get; set; }
		public decimal DefaultValue { get; set; }
	}
}
