/*
 * Declares alerting reads by location or by device and one update keyed by user and alert. Each
 * has a callback method and an Async Task counterpart that returns IRestResponse.
 */
using System;
using System.Threading.Tasks;
using RestSharp.Shim;
using RenleTec.WebApi.Models.Responses;

namespace Lantalia.ApiWrapper.Na
{
	public interface IAlertingApi
	{
		void GetAlertingByLocationId(string accessToken, int locationId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
		Task<IRestResponse> GetAlertingByLocationIdAsync(string accessToken, int locationId);

		void GetAlertingByDeviceId(string accessToken, int deviceId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
		Task<IRestResponse> GetAlertingByDeviceIdAsync(string accessToken, int deviceId);

		/// <summary>
		/// The success action here is typed DataResponseBase, unlike the two reads, whose success
		/// actions receive DataResponse&lt;IRestResponse&gt;.
		/// </summary>
		void PutAlerting(string accessToken, int userId, int alertId, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex);
		Task<IRestResponse> PutAlertingAsync(string accessToken, int userId, int alertId);
	}
}
