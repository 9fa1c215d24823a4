/*
 * Fetches a user-account EULA by version, culture and application id, all written into the query
 * string of one GET request. It comes as a callback method that reports through the success or ex
 * delegate and as an awaitable method that returns the IRestResponse. The application id in the
 * query comes from the caller, while the applicationId header always comes from SharedConfig, so
 * the two values can differ.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RestSharp.Shim;
using RenleTec.WebApi.Models.Responses;
using ExternalConfigurations;
using System.Net.Http;
using System.Net;

namespace Lantalia.ApiWrapper.Na
{
    /// <inheritdoc />
    public class UserEulaApi : IUserEulaApi
    {
       private RestSharpSingletonBase _restSharpSingletonBase;
       private readonly Helper _helper;

       /// <summary>
       /// The stored factory holder supplies each new request, and the Helper executes it.
       /// </summary>
       public UserEulaApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper)
       {
           _restSharpSingletonBase = restSharpSingletonBase;
           _helper = helper;
       }
 
        /// <summary>
        /// Gets EULA for userAccount agreement
        /// </summary>
        public void GetEula(string accessToken, int version, string culture, string applicationId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            // version 2, culture "en-US" and applicationId "x" give
            // "api/userAccounts/eula?version=2&culture=en-US&applicationId=x". A null culture or
            // applicationId leaves an empty value after its "=".
            var request = _restSharpSingletonBase.Factory.Create("api/userAccounts/eula" + "?" + "version" + "=" + version + "&" + "culture" + "=" + culture +"&" + "applicationId" + "=" + applicationId, Method.GET);

            request.DateFormat("yyyy-MM-ddTHH:mm");


            
	request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
	// This header takes its value from configuration and does not use the applicationId parameter
	// placed in the query above.
	request.AddHeader(new KeyValuePair<string,string>("applicationId", SharedConfig.Instance.ApplicationIdNa));

            // The EULA response or the error is delivered only through the delegates; this method
            // returns nothing.
            _helper.ExecuteAsync(request, success, ex);
        }
        /// <summary>
        /// Gets EULA for userAccount agreement
        /// </summary>
        public async Task<IRestResponse> GetEulaAsync(string accessToken, int version, string culture, string applicationId)
        {
            // The query must match the one in GetEula, so both forms request the same document.
            var request = _restSharpSingletonBase.Factory.Create("api/userAccounts/eula" + "?" + "version" + "=" + version + "&" + "culture" + "=" + culture +"&" + "applicationId" + "=" + applicationId, Method.GET);

            request.DateFormat("yyyy-MM-ddTHH:mm");


            
	request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
	// Here too the header uses the configured ApplicationIdNa rather than the caller's
	// applicationId.
	request.AddHeader(new KeyValuePair<string,string>("applicationId", SharedConfig.Instance.ApplicationIdNa));

	return await _helper.ExecuteTaskAsync(request);
        }
    }
}
