/*
 * Declares writing and reading device tracking settings by deviceId, each as a callback method and
 * as an Async Task form.
 */
using System;
using System.Threading.Tasks;
using RestSharp.Shim;
using RenleTec.WebApi.Models.Requests;

namespace Lantalia.ApiWrapper.Na
{
	public interface IDeviceTrackingApi
	{
		void PutTracking(string accessToken, int deviceId, DeviceTrackingRequest deviceTracking, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex);
		Task<IRestResponse> PutTrackingAsync(string accessToken, int deviceId, DeviceTrackingRequest deviceTracking);

		/// <summary>
		/// Unlike most reads in these interfaces, this one's success action takes DataResponseBase,
		/// not DataResponse&lt;IRestResponse&gt;.
		/// </summary>
		void GetTracking(string accessToken, int deviceId, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex);
		Task<IRestResponse> GetTrackingAsync(string accessToken, int deviceId);
	}
}
