/*
 * Reads the NA fan state of a device in callback and Task forms. Each form builds a GET to
 * api/devices/{deviceId}/fan with an allData query flag, the minute-precision date pattern and the
 * bearer and ApplicationIdNa headers, then hands it to the helper.
 */
namespace Lantalia.ApiWrapper.Na
{
	using System;
	using System.Collections.Generic;
	using System.Threading.Tasks;

	using RestSharp.Shim;

	using RenleTec.WebApi.Models.Responses;
	using RenleTec.WebApi.Models.Requests;

	public class FanApi : IFanApi
	{
		private RestSharpSingletonBase _restSharpSingletonBase;
		private readonly Helper _helper;

		public FanApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper)
		{
			this._restSharpSingletonBase = restSharpSingletonBase;
			this._helper = helper;
		}

		/// <summary>
		/// Shortcut that sends allData as false, the same as calling the full overload with false.
		/// </summary>
		public void GetFan(string accessToken, int deviceId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
		{
			GetFan(accessToken, deviceId, false, success, ex);
		}

		public void GetFan(string accessToken, int deviceId, bool allData, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
		{
			// The bool is interpolated with its default ToString, so false becomes "False":
			// deviceId 42 gives api/devices/42/fan?allData=False.
			var request = _restSharpSingletonBase.Factory.Create($"api/devices/{deviceId}/fan?allData={allData}", Method.GET);

			request.DateFormat("yyyy-MM-ddTHH:mm");

			request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
			request.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationIdNa));

			_helper.ExecuteAsync(request, success, ex);
		}

		/// <summary>
		/// Task shortcut that delegates with allData set to false, so it sends the same request as
		/// the explicit overload with false.
		/// </summary>
		public async Task<IRestResponse> GetFanAsync(string accessToken, int deviceId)
		{
			return await GetFanAsync(accessToken, deviceId, false);
		}

		public async Task<IRestResponse> GetFanAsync(string accessToken, int deviceId, bool allData)
		{
			var request = _restSharpSingletonBase.Factory.Create($"api/devices/{deviceId}/fan?allData={allData}", Method.GET);

			request.DateFormat("yyyy-MM-ddTHH:mm");

			request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
			request.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationIdNa));

			return await _helper.ExecuteTaskAsync(request);
		}
	}
}
