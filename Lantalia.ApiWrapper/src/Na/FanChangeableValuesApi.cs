/*
 * Reads and replaces the changeable values of a device's fan on the NA API, in callback and Task
 * forms. Unlike the other Na wrappers, the path is a plain string with a {deviceId} placeholder,
 * and AddUrlSegment fills it from deviceId. The PUT carries the FanChangeableValues object as its
 * body. Each call builds its own request with the minute-precision date pattern, a bearer
 * Authorization header and the ApplicationIdNa header before handing it to the helper.
 */
namespace Lantalia.ApiWrapper.Na
{
	using System;
	using System.Collections.Generic;
	using System.Threading.Tasks;

	using RestSharp.Shim;

	using RenleTec.WebApi.Models.Responses;
	using RenleTec.WebApi.Models.Requests;

	public class FanChangeableValuesApi : IFanChangeableValuesApi
	{
		private RestSharpSingletonBase _restSharpSingletonBase;
		private readonly Helper _helper;

		public FanChangeableValuesApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper)
		{
			this._restSharpSingletonBase = restSharpSingletonBase;
			this._helper = helper;
		}

		public void PutChangeableValues(string accessToken, int deviceId, FanChangeableValues newValues, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
		{
			// The string has no $ prefix, so the braces stay literal until AddUrlSegment supplies
			// the value. Adding $ would interpolate the parameter directly and leave AddUrlSegment
			// nothing to fill.
			var r = _restSharpSingletonBase.Factory.Create("api/devices/{deviceId}/fan/changeableValues", Method.PUT);

			r.DateFormat("yyyy-MM-ddTHH:mm");

			// The segment name must match the placeholder text exactly; Convert.ToString turns
			// deviceId 7 into "7".
			r.AddUrlSegment("deviceId", Convert.ToString(deviceId));
			r.AddParameter("newValues", Convert.ToString(newValues));
			r.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
			r.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationIdNa));
			// The new values object becomes the request body.
			r.AddBody(newValues);

			_helper.ExecuteAsync(r, success, ex);
		}

		public async Task<IRestResponse> PutChangeableValuesAsync(string accessToken, int deviceId, FanChangeableValues newValues)
		{
			var r = _restSharpSingletonBase.Factory.Create("api/devices/{deviceId}/fan/changeableValues", Method.PUT);

			r.DateFormat("yyyy-MM-ddTHH:mm");

			r.AddUrlSegment("deviceId", Convert.ToString(deviceId));
			r.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
			r.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationIdNa));
			r.AddBody(newValues);

			return await _helper.ExecuteTaskAsync(r);
		}

		/// <summary>
		/// GET counterpart that uses the same placeholder path and segment and sends no body.
		/// </summary>
		public void GetChangeableValues(string accessToken, int deviceId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
		{
			var r = _restSharpSingletonBase.Factory.Create("api/devices/{deviceId}/fan/changeableValues", Method.GET);

			r.DateFormat("yyyy-MM-ddTHH:mm");

			r.AddUrlSegment("deviceId", Convert.ToString(deviceId));
			r.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
			r.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationIdNa));

			_helper.ExecuteAsync(r, success, ex);
		}

		/// <summary>
		/// Task form of GetChangeableValues; it fills the same segment before awaiting the helper.
		/// </summary>
		public async Task<IRestResponse> GetChangeableValuesAsync(string accessToken, int deviceId)
		{
			var r = _restSharpSingletonBase.Factory.Create("api/devices/{deviceId}/fan/changeableValues", Method.GET);

			r.DateFormat("yyyy-MM-ddTHH:mm");

			r.AddUrlSegment("deviceId", Convert.ToString(deviceId));
			r.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
			r.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationIdNa));

			return await _helper.ExecuteTaskAsync(r);
		}
	}
}
