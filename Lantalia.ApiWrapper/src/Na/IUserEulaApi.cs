/*
 * Declares fetching a EULA for a given version, culture and applicationId, either as a callback
 * pair or as a Task of IRestResponse.
 */
using System;
using System.Threading.Tasks;
using RestSharp.Shim;

namespace Lantalia.ApiWrapper.Na
{
	public interface IUserEulaApi
	{
		/// <summary>
		/// Here applicationId is a string, unlike the int used in the access control list API.
		/// </summary>
		void GetEula(string accessToken, int version, string culture, string applicationId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
		Task<IRestResponse> GetEulaAsync(string accessToken, int version, string culture, string applicationId);
	}
}
