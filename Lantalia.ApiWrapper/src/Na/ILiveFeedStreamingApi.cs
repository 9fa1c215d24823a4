/*
 * Declares a live feed subscription call. Unlike the other APIs here, it takes deviceId as a
 * string and accepts a CancellationToken.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using RestSharp.Shim;
using RenleTec.WebApi.Models.Requests.LiveFeed;

namespace Lantalia.ApiWrapper.Na
{
	public interface ILiveFeedStreamingApi
	{
		/// <summary>
		/// Success is reported as DataResponseBase, and errors arrive through ex.
		/// </summary>
		void PutSubscribe(string accessToken, string deviceId, LiveFeedSubscribeRequest request, CancellationToken cancellationToken, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex);
		Task<IRestResponse> PutSubscribeAsync(string accessToken, string deviceId, LiveFeedSubscribeRequest request, CancellationToken cancellationToken);
	}
}
