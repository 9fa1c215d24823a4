/*
 * Pairs a contractor identifier string with a count of devices.
 */
namespace RenleTec.WebApi.Models.Responses
{
	public class ConnectedDevicesResponse
	{
		public string ContractorId { get; set; }

		public int NumberOfDevices { get; set; }
	}
}
