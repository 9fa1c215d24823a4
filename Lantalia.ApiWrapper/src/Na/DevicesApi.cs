/*
 * Looks up devices either by one device id, which goes in the path, or by a location id, which
 * goes in the query. Every lookup comes as a callback method and an awaitable method that build
 * the same request. Each comes with and without an allData flag, and the overloads without it pass
 * false. The include value goes into the query string as text and is also attached as the request
 * body. The token and ApplicationIdNa headers are added the same way in every method, and
 * execution is left to the injected Helper.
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
    public class DevicesApi : IDevicesApi
    {
       private RestSharpSingletonBase _restSharpSingletonBase;
       private readonly Helper _helper;

       /// <summary>
       /// Both the factory holder and the executor are shared by every method in the class, and
       /// each call builds a fresh request from the factory.
       /// </summary>
       public DevicesApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper)
       {
           _restSharpSingletonBase = restSharpSingletonBase;
           _helper = helper;
       }
 
        /// <summary>
        /// Get device info by deviceID
        /// </summary>
        public void GetDevicesByDeviceIdAndInclude(string accessToken, int deviceId, Include include, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            // This overload fixes allData to false and defers to the full overload, so the URL is
            // built in only one callback method for this lookup.
            GetDevicesByDeviceIdAndInclude(accessToken,deviceId,include,false, success, ex);       
        }
        /// <summary>
        /// Get device info by deviceID
        /// </summary>
        public void GetDevicesByDeviceIdAndInclude(string accessToken, int deviceId, Include include, bool allData, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            // C# renders a bool as "True" or "False": deviceId 42 with allData true gives
            // "api/devices/42?allData=True&include=" followed by the ToString() text of include.
            var request = _restSharpSingletonBase.Factory.Create("api/devices/" + deviceId + "?" + "allData" + "=" + allData +"&" + "include" + "=" + include, Method.GET);

            request.DateFormat("yyyy-MM-ddTHH:mm");


            
	request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
	request.AddHeader(new KeyValuePair<string,string>("applicationId", SharedConfig.Instance.ApplicationIdNa));
            // The same include value is sent a second time as the request body, in addition to its
            // text in the query string above.
            request.AddBody(include);

            // This method returns nothing; the outcome is reported only through the success or ex
            // delegate passed on to _helper.
            _helper.ExecuteAsync(request, success, ex);
        }
        /// <summary>
        /// Get device info by deviceID
        /// </summary>
        public async Task<IRestResponse> GetDevicesByDeviceIdAndIncludeAsync(string accessToken, int deviceId, Include include)
        {
            // This awaits the full overload with allData false, the same default the callback form
            // uses.
            return await GetDevicesByDeviceIdAndIncludeAsync(accessToken,deviceId,include,false);
        }
                /// <summary>
        /// Get device info by deviceID
        /// </summary>
        public async Task<IRestResponse> GetDevicesByDeviceIdAndIncludeAsync(string accessToken, int deviceId, Include include, bool allData)
        {
            // The URL has to match the one in the callback overload for device id, so both forms
            // reach the same endpoint.
            var request = _restSharpSingletonBase.Factory.Create("api/devices/" + deviceId + "?" + "allData" + "=" + allData +"&" + "include" + "=" + include, Method.GET);

            request.DateFormat("yyyy-MM-ddTHH:mm");


            
	request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
	request.AddHeader(new KeyValuePair<string,string>("applicationId", SharedConfig.Instance.ApplicationIdNa));
            request.AddBody(include);

	return await _helper.ExecuteTaskAsync(request);
        }

        /// <summary>
        /// Get device info by locationID
        /// </summary>
        public void GetDevicesByLocationIdAndInclude(string accessToken, int locationId, Include include, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            // As with the device-id lookup, leaving out allData means false here.
            GetDevicesByLocationIdAndInclude(accessToken,locationId,include,false, success, ex);            
        }
        /// <summary>
        /// Get device info by locationID
        /// </summary>
        public void GetDevicesByLocationIdAndInclude(string accessToken, int locationId, Include include, bool allData, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            // Here the location id is a query parameter: locationId 5 with allData false gives
            // "api/devices?locationId=5&allData=False&include=" plus the text of include.
            var request = _restSharpSingletonBase.Factory.Create("api/devices?locationId=" + locationId + "&" + "allData" + "=" + allData +"&" + "include" + "=" + include, Method.GET);

            request.DateFormat("yyyy-MM-ddTHH:mm");


            
	request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
	request.AddHeader(new KeyValuePair<string,string>("applicationId", SharedConfig.Instance.ApplicationIdNa));
            // Include is attached as the body here too, matching the device-id methods.
            request.AddBody(include);

            _helper.ExecuteAsync(request, success, ex);
        }
        /// <summary>
        /// Get device info by locationID
        /// </summary>
        public async Task<IRestResponse> GetDevicesByLocationIdAndIncludeAsync(string accessToken, int locationId, Include include)
        {
            // This awaits the full overload with allData fixed to false.
            return await GetDevicesByLocationIdAndIncludeAsync(accessToken,locationId,include,false);
        }
                /// <summary>
        /// Get device info by locationID
        /// </summary>
        public async Task<IRestResponse> GetDevicesByLocationIdAndIncludeAsync(string accessToken, int locationId, Include include, bool allData)
        {
            // The URL must match the callback overload for location id; only the way the result is
            // delivered differs.
            var request = _restSharpSingletonBase.Factory.Create("api/devices?locationId=" + locationId + "&" + "allData" + "=" + allData +"&" + "include" + "=" + include, Method.GET);

            request.DateFormat("yyyy-MM-ddTHH:mm");


            
	request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
	request.AddHeader(new KeyValuePair<string,string>("applicationId", SharedConfig.Instance.ApplicationIdNa));
            request.AddBody(include);

	return await _helper.ExecuteTaskAsync(request);
        }
    }
}
