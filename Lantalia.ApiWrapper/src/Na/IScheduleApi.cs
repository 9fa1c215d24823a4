/*
 * Declares reading a device's schedule and posting a new one, each as a callback method or as an
 * Async Task form.
 */
using System;
using System.Threading.Tasks;
using RestSharp.Shim;
using RenleTec.WebApi.Models.Requests;

namespace Lantalia.ApiWrapper.Na
{
	public interface IScheduleApi
	{
		void GetScheduleByDeviceId(string accessToken, int deviceId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
		Task<IRestResponse> GetScheduleByDeviceIdAsync(string accessToken, int deviceId);

		/// <summary>
		/// storeAsEdited is passed beside the ScheduleRequest rather than inside it, so each post
		/// sets it separately.
		/// </summary>
		void PostScheduleWithDeviceIdAndStoreAsEdited(string accessToken, int deviceId, ScheduleRequest scheduleRequest, bool storeAsEdited, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
		Task<IRestResponse> PostScheduleWithDeviceIdAndStoreAsEditedAsync(string accessToken, int deviceId, ScheduleRequest scheduleRequest, bool storeAsEdited);
	}
}
