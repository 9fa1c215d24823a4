/*
 * Declares one account lookup that needs only an access token, either as a callback pair or as a
 * Task of IRestResponse.
 */
using System;
using System.Threading.Tasks;
using RestSharp.Shim;
using RenleTec.WebApi.Models.Responses;

namespace Lantalia.ApiWrapper.Na
{
	public interface IAccountInfoApi
	{
		void GetAccountInfo(string accessToken, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
		Task<IRestResponse> GetAccountInfoAsync(string accessToken);
	}
}
