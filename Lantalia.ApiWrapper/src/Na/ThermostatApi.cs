/*
 * Reads the NA thermostat state of a device in the same way as FanApi. Callback and Task forms
 * build a GET to api/devices/{deviceId}/thermostat with an allData flag, the minute-precision date
 * pattern and the bearer and ApplicationIdNa headers, then hand it to the helper.
 */
namespace Lantalia.ApiWrapper.Na
{
	using System;
	using System.Collections.Generic;
	using System.Threading.Tasks;

	using RestSharp.Shim;

	using RenleTec.WebApi.Models.Responses;
	using RenleTec.WebApi.Models.Requests;

	public class ThermostatApi : IThermostatApi
	{
		private RestSharpSingletonBase _restSharpSingletonBase;
		private readonly Helper _helper;

		public ThermostatApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper)
		{
			this._restSharpSingletonBase = restSharpSingletonBase;
			this._helper = helper;
		}

		/// <summary>
		/// Shortcut that sends allData as false, the same as calling the full overload with false.
		/// </summary>
		public void GetThermostat(string accessToken, int deviceId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
		{
			GetThermostat(accessToken, deviceId, false, success, ex);
		}

		public void GetThermostat(string accessToken, int deviceId, bool allData, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
		{
			// A bool interpolates as True or False, so deviceId 8 with allData true gives
			// api/devices/8/thermostat?allData=True.
			var request = _restSharpSingletonBase.Factory.Create($"api/devices/{deviceId}/thermostat?allData={allData}", Method.GET);

			request.DateFormat("yyyy-MM-ddTHH:mm");

			request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
			request.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationIdNa));

			_helper.ExecuteAsync(request, success, ex);
		}

		/// <summary>
		/// Task shortcut that delegates with allData set to false.
		/// </summary>
		public async Task<IRestResponse> GetThermostatAsync(string accessToken, int deviceId)
		{
			return await GetThermostatAsync(accessToken, deviceId, false);
		}

		public async Task<IRestResponse> GetThermostatAsync(string accessToken, int deviceId, bool allData)
		{
			var request = _restSharpSingletonBase.Factory.Create($"api/devices/{deviceId}/thermostat?allData={allData}", Method.GET);

			request.DateFormat("yyyy-MM-ddTHH:mm");

			request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
			request.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationIdNa));

			return await _helper.ExecuteTaskAsync(request);
		}
	}
}
