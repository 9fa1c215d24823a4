/*
 * Subscribes a device to the NA live feed with a PUT to api/liveFeed/subscribe, sending the
 * LiveFeedSubscribeRequest as the body and the device id in the query. The callback form runs
 * through _helper.ExecuteAsync and reports through a DataResponseBase success callback or ex. The
 * Task form awaits _helper.ExecuteTaskAsync and returns the response.
 */
namespace Lantalia.ApiWrapper.Na
{
	using System;
	using System.Collections.Generic;
	using System.Threading.Tasks;

	using RestSharp.Shim;

	using RenleTec.WebApi.Models.Responses;
	using RenleTec.WebApi.Models.Requests;
	using RenleTec.WebApi.Models.Requests.LiveFeed;

	public class LiveFeedStreamingApi : ILiveFeedStreamingApi
	{
		private RestSharpSingletonBase _restSharpSingletonBase;
		private readonly Helper _helper;

		public LiveFeedStreamingApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper)
		{
			this._restSharpSingletonBase = restSharpSingletonBase;
			this._helper = helper;
		}

		public void PutSubscribe(string accessToken, string deviceId, LiveFeedSubscribeRequest request, System.Threading.CancellationToken cancellationToken, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex)
		{
			// deviceId is a string here, not an int as in the other Na wrappers, and is appended
			// as given, so "d1" gives api/liveFeed/subscribe?deviceId=d1.
			var r = _restSharpSingletonBase.Factory.Create("api/liveFeed/subscribe?deviceId=" + deviceId, Method.PUT);

			r.DateFormat("yyyy-MM-ddTHH:mm");

			r.AddParameter("request", Convert.ToString(request));
			r.AddParameter("cancellationToken", Convert.ToString(cancellationToken));
			r.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
			r.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationIdNa));
			r.AddBody(request);

			_helper.ExecuteAsync(r, success, ex);
		}

		/// <summary>
		/// Task form of PutSubscribe, with the same path, headers and body.
		/// </summary>
		public async Task<IRestResponse> PutSubscribeAsync(string accessToken, string deviceId, LiveFeedSubscribeRequest request, System.Threading.CancellationToken cancellationToken)
		{
			var r = _restSharpSingletonBase.Factory.Create("api/liveFeed/subscribe?deviceId=" + deviceId, Method.PUT);

			r.DateFormat("yyyy-MM-ddTHH:mm");

			r.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
			r.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationIdNa));
			r.AddBody(request);

			return await _helper.ExecuteTaskAsync(r);
		}
	}
}
