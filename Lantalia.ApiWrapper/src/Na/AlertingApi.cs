/*
 * Wraps the NA alerting endpoint at api/alerting. It reads alerts by location or by device and
 * updates one alert for a user, each in a callback form run through _helper.ExecuteAsync and a
 * Task form that awaits _helper.ExecuteTaskAsync. Every request is built fresh per call from the
 * shared factory and uses the minute-precision date pattern. Each carries a bearer Authorization
 * header plus the applicationId taken from ApplicationIdNa instead of the value the EMEA wrapper
 * uses.
 */
namespace Lantalia.ApiWrapper.Na
{
	using System;
	using System.Collections.Generic;
	using System.Threading.Tasks;

	using RestSharp.Shim;

	using RenleTec.WebApi.Models.Responses;
	using RenleTec.WebApi.Models.Requests;

	public class AlertingApi : IAlertingApi
	{
		private RestSharpSingletonBase _restSharpSingletonBase;
		private readonly Helper _helper;

		public AlertingApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper)
		{
			this._restSharpSingletonBase = restSharpSingletonBase;
			this._helper = helper;
		}

		/// <summary>
		/// Filters alerts by location, so locationId 12 yields api/alerting?locationId=12. Each
		/// request sends one filter only, since location and device lookups are separate methods.
		/// </summary>
		public void GetAlertingByLocationId(string accessToken, int locationId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
		{
			var request = _restSharpSingletonBase.Factory.Create($"api/alerting?locationId={locationId}", Method.GET);

			// Minutes only, with no seconds or offset; every Na wrapper shares this pattern.
			request.DateFormat("yyyy-MM-ddTHH:mm");

			request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
			// Uses ApplicationIdNa; switching to ApplicationId would send the value the EMEA
			// wrapper uses.
			request.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationIdNa));

			_helper.ExecuteAsync(request, success, ex);
		}

		public async Task<IRestResponse> GetAlertingByLocationIdAsync(string accessToken, int locationId)
		{
			var request = _restSharpSingletonBase.Factory.Create($"api/alerting?locationId={locationId}", Method.GET);

			request.DateFormat("yyyy-MM-ddTHH:mm");

			request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
			request.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationIdNa));

			return await _helper.ExecuteTaskAsync(request);
		}

		/// <summary>
		/// Same endpoint as the location lookup but filtered by deviceId, so 3 gives
		/// api/alerting?deviceId=3.
		/// </summary>
		public void GetAlertingByDeviceId(string accessToken, int deviceId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
		{
			var request = _restSharpSingletonBase.Factory.Create($"api/alerting?deviceId={deviceId}", Method.GET);

			request.DateFormat("yyyy-MM-ddTHH:mm");

			request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
			request.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationIdNa));

			_helper.ExecuteAsync(request, success, ex);
		}

		public async Task<IRestResponse> GetAlertingByDeviceIdAsync(string accessToken, int deviceId)
		{
			var request = _restSharpSingletonBase.Factory.Create($"api/alerting?deviceId={deviceId}", Method.GET);

			request.DateFormat("yyyy-MM-ddTHH:mm");

			request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
			request.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationIdNa));

			return await _helper.ExecuteTaskAsync(request);
		}

		/// <summary>
		/// Updates one alert for one user with a PUT that has no body; both ids go in the query, so
		/// userId 5 and alertId 9 give api/alerting?userId=5&amp;alertId=9. The success callback
		/// takes DataResponseBase, not DataResponse&lt;IRestResponse&gt; as in the GET methods, so
		/// a different helper overload is chosen.
		/// </summary>
		public void PutAlerting(string accessToken, int userId, int alertId, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex)
		{
			var r = _restSharpSingletonBase.Factory.Create($"api/alerting?userId={userId}&alertId={alertId}", Method.PUT);

			r.DateFormat("yyyy-MM-ddTHH:mm");

			r.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
			r.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationIdNa));

			_helper.ExecuteAsync(r, success, ex);
		}

		/// <summary>
		/// Task form of PutAlerting; it returns the full IRestResponse, while the callback form
		/// reports through DataResponseBase.
		/// </summary>
		public async Task<IRestResponse> PutAlertingAsync(string accessToken, int userId, int alertId)
		{
			var r = _restSharpSingletonBase.Factory.Create($"api/alerting?userId={userId}&alertId={alertId}", Method.PUT);

			r.DateFormat("yyyy-MM-ddTHH:mm");

			r.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
			r.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationIdNa));

			return await _helper.ExecuteTaskAsync(r);
		}
	}
}
