/*
 * Fetches location data either for a user id or for one location id. In both cases the id, the
 * allData flag and the text of include are written into the query string of "api/locations". Every
 * lookup has a callback method and an awaitable method. The overloads without allData delegate
 * with false, so each URL is built in only two places. Each request carries the bearer token and
 * the ApplicationIdNa header, and include also goes into the body. The injected Helper runs the
 * request, either reporting through the delegates or returning the IRestResponse.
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
    public class LocationsApi : ILocationsApi
    {
       private RestSharpSingletonBase _restSharpSingletonBase;
       private readonly Helper _helper;

       /// <summary>
       /// The factory holder and the executor are kept for the life of the instance, and each call
       /// builds a fresh request from the factory.
       /// </summary>
       public LocationsApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper)
       {
           _restSharpSingletonBase = restSharpSingletonBase;
           _helper = helper;
       }
 
        /// <summary>
        /// Get location info by userID
        /// </summary>
        public void GetLocationsByUserIdAndInclude(string accessToken, int userId, Include include, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            // This overload supplies allData false and forwards the delegates unchanged.
            GetLocationsByUserIdAndInclude(accessToken,userId,include,false, success, ex);        
        }
        /// <summary>
        /// Get location info by userID
        /// </summary>
        public void GetLocationsByUserIdAndInclude(string accessToken, int userId, Include include, bool allData, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            // For example, userId 9 with allData false gives
            // "api/locations?userId=9&allData=False&include=" followed by the ToString() text of
            // include.
            var request = _restSharpSingletonBase.Factory.Create("api/locations?userId=" + userId + "&" + "allData" + "=" + allData +"&" + "include" + "=" + include, Method.GET);

            request.DateFormat("yyyy-MM-ddTHH:mm");


            
	// A null accessToken still produces a header, with the value "bearer ".
	request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
	request.AddHeader(new KeyValuePair<string,string>("applicationId", SharedConfig.Instance.ApplicationIdNa));
            // Besides its text in the query, include is handed to AddBody as the request body.
            request.AddBody(include);

            // The caller's success and ex delegates are passed through untouched; this method
            // itself returns nothing.
            _helper.ExecuteAsync(request, success, ex);
        }
        /// <summary>
        /// Get location info by userID
        /// </summary>
        public async Task<IRestResponse> GetLocationsByUserIdAndIncludeAsync(string accessToken, int userId, Include include)
        {
            // This is the awaitable counterpart of the callback overload above, with the same
            // default of false.
            return await GetLocationsByUserIdAndIncludeAsync(accessToken,userId,include,false);
        }
                /// <summary>
        /// Get location info by userID
        /// </summary>
        public async Task<IRestResponse> GetLocationsByUserIdAndIncludeAsync(string accessToken, int userId, Include include, bool allData)
        {
            // The URL has to match the callback version for user id, so both forms target the same
            // resource.
            var request = _restSharpSingletonBase.Factory.Create("api/locations?userId=" + userId + "&" + "allData" + "=" + allData +"&" + "include" + "=" + include, Method.GET);

            request.DateFormat("yyyy-MM-ddTHH:mm");


            
	request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
	request.AddHeader(new KeyValuePair<string,string>("applicationId", SharedConfig.Instance.ApplicationIdNa));
            request.AddBody(include);

	return await _helper.ExecuteTaskAsync(request);
        }

        /// <summary>
        /// Get location info by locationID
        /// </summary>
        public void GetLocationsByLocationIdAndInclude(string accessToken, int locationId, Include include, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            // Leaving out allData here also means false.
            GetLocationsByLocationIdAndInclude(accessToken,locationId,include,false, success, ex);            
        }
        /// <summary>
        /// Get location info by locationID
        /// </summary>
        public void GetLocationsByLocationIdAndInclude(string accessToken, int locationId, Include include, bool allData, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            // Only the query key differs from the user lookup: locationId 4 with allData true
            // gives "api/locations?locationId=4&allData=True&include=" plus the text of include.
            var request = _restSharpSingletonBase.Factory.Create("api/locations?locationId=" + locationId + "&" + "allData" + "=" + allData +"&" + "include" + "=" + include, Method.GET);

            request.DateFormat("yyyy-MM-ddTHH:mm");


            
	request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
	request.AddHeader(new KeyValuePair<string,string>("applicationId", SharedConfig.Instance.ApplicationIdNa));
            request.AddBody(include);

            _helper.ExecuteAsync(request, success, ex);
        }
        /// <summary>
        /// Get location info by locationID
        /// </summary>
        public async Task<IRestResponse> GetLocationsByLocationIdAndIncludeAsync(string accessToken, int locationId, Include include)
        {
            // This awaits the full overload with allData fixed to false.
            return await GetLocationsByLocationIdAndIncludeAsync(accessToken,locationId,include,false);
        }
                /// <summary>
        /// Get location info by locationID
        /// </summary>
        public async Task<IRestResponse> GetLocationsByLocationIdAndIncludeAsync(string accessToken, int locationId, Include include, bool allData)
        {
            // The URL must stay in step with the callback overload for location id.
            var request = _restSharpSingletonBase.Factory.Create("api/locations?locationId=" + locationId + "&" + "allData" + "=" + allData +"&" + "include" + "=" + include, Method.GET);

            request.DateFormat("yyyy-MM-ddTHH:mm");


            
	request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
	request.AddHeader(new KeyValuePair<string,string>("applicationId", SharedConfig.Instance.ApplicationIdNa));
            request.AddBody(include);

	return await _helper.ExecuteTaskAsync(request);
        }
    }
}
