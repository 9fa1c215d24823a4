/*
 * Reads and writes the schedule of one device. The GET methods put the device id into the path
 * through a {deviceId} placeholder. The POST methods build the path by concatenation, add a
 * storeAsEdited query flag and send a ScheduleRequest as the body. Every operation exists as a
 * callback method that reports through the success or ex delegate via _helper.ExecuteAsync, and as
 * an awaitable method that returns the IRestResponse from _helper.ExecuteTaskAsync. Both forms add
 * the same token and ApplicationIdNa headers.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RestSharp.Shim;
using RenleTec.WebApi.Models.Requests;
using RenleTec.WebApi.Models.Responses;
using ExternalConfigurations;
using System.Net.Http;
using System.Net;

namespace Lantalia.ApiWrapper.Na
{
    /// <inheritdoc />
    public class ScheduleApi : IScheduleApi
    {
       private RestSharpSingletonBase _restSharpSingletonBase;
       private readonly Helper _helper;

       /// <summary>
       /// The stored factory holder supplies each new request, and the Helper executes it.
       /// </summary>
       public ScheduleApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper)
       {
           _restSharpSingletonBase = restSharpSingletonBase;
           _helper = helper;
       }
 
        /// <summary>
        /// Gets schedule information of a thermostat.
        /// </summary>
        public void GetScheduleByDeviceId(string accessToken, int deviceId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            // The path holds a placeholder instead of the id. The name passed to AddUrlSegment
            // below must match the text inside the braces.
            var request = _restSharpSingletonBase.Factory.Create("api/schedule/{deviceId}", Method.GET);

            request.DateFormat("yyyy-MM-ddTHH:mm");

			// Convert.ToString turns the int id into the text for the placeholder: deviceId 8
			// gives the path "api/schedule/8".
			request.AddUrlSegment("deviceId", Convert.ToString(deviceId));

            
	request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
	request.AddHeader(new KeyValuePair<string,string>("applicationId", SharedConfig.Instance.ApplicationIdNa));

            // This method returns nothing; the schedule or the error comes back only through the
            // delegates.
            _helper.ExecuteAsync(request, success, ex);
        }
        /// <summary>
        /// Gets schedule information of a thermostat.
        /// </summary>
        public async Task<IRestResponse> GetScheduleByDeviceIdAsync(string accessToken, int deviceId)
        {
            // This must build the same path and headers as GetScheduleByDeviceId.
            var request = _restSharpSingletonBase.Factory.Create("api/schedule/{deviceId}", Method.GET);

            request.DateFormat("yyyy-MM-ddTHH:mm");

			request.AddUrlSegment("deviceId", Convert.ToString(deviceId));

            
	request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
	request.AddHeader(new KeyValuePair<string,string>("applicationId", SharedConfig.Instance.ApplicationIdNa));

	return await _helper.ExecuteTaskAsync(request);
        }

        /// <summary>
        /// Post schedule information of a thermostat with storing edited flag
        /// </summary>
        public void PostScheduleWithDeviceIdAndStoreAsEdited(string accessToken, int deviceId, ScheduleRequest scheduleRequest, bool storeAsEdited, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            // The bool is rendered as "True" or "False": deviceId 12 with storeAsEdited true gives
            // "api/schedule/12?storeAsEdited=True".
            var request = _restSharpSingletonBase.Factory.Create("api/schedule/" + deviceId + "?" + "storeAsEdited" + "=" + storeAsEdited, Method.POST);

            request.DateFormat("yyyy-MM-ddTHH:mm");


            
	request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
	request.AddHeader(new KeyValuePair<string,string>("applicationId", SharedConfig.Instance.ApplicationIdNa));
            // The schedule itself travels as the body, while storeAsEdited rides in the query
            // string.
            request.AddBody(scheduleRequest);

            _helper.ExecuteAsync(request, success, ex);
        }
        /// <summary>
        /// Post schedule information of a thermostat with storing edited flag
        /// </summary>
        public async Task<IRestResponse> PostScheduleWithDeviceIdAndStoreAsEditedAsync(string accessToken, int deviceId, ScheduleRequest scheduleRequest, bool storeAsEdited)
        {
            // The URL and body must match the callback form, so both forms post the same thing.
            var request = _restSharpSingletonBase.Factory.Create("api/schedule/" + deviceId + "?" + "storeAsEdited" + "=" + storeAsEdited, Method.POST);

            request.DateFormat("yyyy-MM-ddTHH:mm");


            
	request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
	request.AddHeader(new KeyValuePair<string,string>("applicationId", SharedConfig.Instance.ApplicationIdNa));
            request.AddBody(scheduleRequest);

	return await _helper.ExecuteTaskAsync(request);
        }
    }
}
