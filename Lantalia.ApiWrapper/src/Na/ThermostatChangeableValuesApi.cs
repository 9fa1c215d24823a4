/*
 * Reads and updates the changeable values of a thermostat. There are separate PUT calls for the
 * mode, the cool setpoint and the heat setpoint, a PUT for the whole set, and a GET for the whole
 * set. Every PUT concatenates the device id into the path, appends the caller's changeTag as a
 * query value and sends the new value as the body. The GET fills the id through a {deviceId}
 * placeholder instead. Each operation has a callback method that reports through the success or ex
 * delegate, and an awaitable method that returns the IRestResponse. Both forms build the same
 * request.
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
    public class ThermostatChangeableValuesApi : IThermostatChangeableValuesApi
    {
       private RestSharpSingletonBase _restSharpSingletonBase;
       private readonly Helper _helper;

       /// <summary>
       /// Each call builds a new request from the factory of the stored RestSharpSingletonBase and
       /// executes it through the stored Helper.
       /// </summary>
       public ThermostatChangeableValuesApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper)
       {
           _restSharpSingletonBase = restSharpSingletonBase;
           _helper = helper;
       }
 
        /// <summary>
        /// Put thermostat mode
        /// </summary>
        public void PutMode(string accessToken, int deviceId, ThermostatMode mode, string changeTag, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            // deviceId 3 with changeTag "abc" gives
            // "api/devices/3/thermostat/changeableValues/mode?changeTag=abc". A null changeTag
            // leaves an empty "changeTag=" value.
            var request = _restSharpSingletonBase.Factory.Create("api/devices/" + deviceId + "/thermostat/changeableValues/mode" + "?changeTag=" + changeTag, Method.PUT);

            request.DateFormat("yyyy-MM-ddTHH:mm");


            
	request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
	request.AddHeader(new KeyValuePair<string,string>("applicationId", SharedConfig.Instance.ApplicationIdNa));
            // The ThermostatMode value is the request body; the change tag stays in the query.
            request.AddBody(mode);

            // This method returns nothing; success or failure arrives only through the delegates
            // given to _helper.
            _helper.ExecuteAsync(request, success, ex);
        }
        /// <summary>
        /// Put thermostat mode
        /// </summary>
        public async Task<IRestResponse> PutModeAsync(string accessToken, int deviceId, ThermostatMode mode, string changeTag)
        {
            // The URL, headers and body must match PutMode, so the awaitable and callback forms
            // stay interchangeable.
            var request = _restSharpSingletonBase.Factory.Create("api/devices/" + deviceId + "/thermostat/changeableValues/mode" + "?changeTag=" + changeTag, Method.PUT);

            request.DateFormat("yyyy-MM-ddTHH:mm");


            
	request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
	request.AddHeader(new KeyValuePair<string,string>("applicationId", SharedConfig.Instance.ApplicationIdNa));
            request.AddBody(mode);

	return await _helper.ExecuteTaskAsync(request);
        }

        /// <summary>
        /// Put thermostat cool setpoint
        /// </summary>
        public void PutCoolSetpoint(string accessToken, int deviceId, Setpoint coolSetpoint, string changeTag, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            // Only the last path segment differs from the mode call: deviceId 3 gives
            // "api/devices/3/thermostat/changeableValues/coolSetpoint?changeTag=" followed by the
            // tag.
            var request = _restSharpSingletonBase.Factory.Create("api/devices/" + deviceId + "/thermostat/changeableValues/coolSetpoint" + "?changeTag=" + changeTag, Method.PUT);

            request.DateFormat("yyyy-MM-ddTHH:mm");


            
	request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
	request.AddHeader(new KeyValuePair<string,string>("applicationId", SharedConfig.Instance.ApplicationIdNa));
            // The Setpoint object is sent as the body. The heat setpoint methods use the same
            // type, so only the path tells the two apart.
            request.AddBody(coolSetpoint);

            _helper.ExecuteAsync(request, success, ex);
        }
        /// <summary>
        /// Put thermostat cool setpoint
        /// </summary>
        public async Task<IRestResponse> PutCoolSetpointAsync(string accessToken, int deviceId, Setpoint coolSetpoint, string changeTag)
        {
            // This must stay identical to the request built by PutCoolSetpoint.
            var request = _restSharpSingletonBase.Factory.Create("api/devices/" + deviceId + "/thermostat/changeableValues/coolSetpoint" + "?changeTag=" + changeTag, Method.PUT);

            request.DateFormat("yyyy-MM-ddTHH:mm");


            
	request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
	request.AddHeader(new KeyValuePair<string,string>("applicationId", SharedConfig.Instance.ApplicationIdNa));
            request.AddBody(coolSetpoint);

	return await _helper.ExecuteTaskAsync(request);
        }

        /// <summary>
        /// Put thermostat heat setpoint
        /// </summary>
        public void PutHeatSetpoint(string accessToken, int deviceId, Setpoint heatSetpoint, string changeTag, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            // This path ends in heatSetpoint. Sending a value to the wrong one of these two
            // methods changes the other setpoint.
            var request = _restSharpSingletonBase.Factory.Create("api/devices/" + deviceId + "/thermostat/changeableValues/heatSetpoint" + "?changeTag=" + changeTag, Method.PUT);

            request.DateFormat("yyyy-MM-ddTHH:mm");


            
	request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
	request.AddHeader(new KeyValuePair<string,string>("applicationId", SharedConfig.Instance.ApplicationIdNa));
            // The heatSetpoint argument goes in as the body, in the same shape as the cool
            // setpoint.
            request.AddBody(heatSetpoint);

            _helper.ExecuteAsync(request, success, ex);
        }
        /// <summary>
        /// Put thermostat heat setpoint
        /// </summary>
        public async Task<IRestResponse> PutHeatSetpointAsync(string accessToken, int deviceId, Setpoint heatSetpoint, string changeTag)
        {
            // This has to mirror PutHeatSetpoint in path, headers and body.
            var request = _restSharpSingletonBase.Factory.Create("api/devices/" + deviceId + "/thermostat/changeableValues/heatSetpoint" + "?changeTag=" + changeTag, Method.PUT);

            request.DateFormat("yyyy-MM-ddTHH:mm");


            
	request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
	request.AddHeader(new KeyValuePair<string,string>("applicationId", SharedConfig.Instance.ApplicationIdNa));
            request.AddBody(heatSetpoint);

	return await _helper.ExecuteTaskAsync(request);
        }

        /// <summary>
        /// Put entire changeableValues book for thermostat.
        /// </summary>
        /// <remarks>
        /// Returns HTTP status 422 (Unprocessable Entity) when validation failed.
        /// </remarks>
        public void PutChangeableValues(string accessToken, int deviceId, ThermostatChangeableValuesRequest thermostatChangeableValues, string changeTag, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            // Unlike the single-value calls, this path stops at changeableValues and replaces the
            // whole set in one PUT: deviceId 3 gives
            // "api/devices/3/thermostat/changeableValues?changeTag=" plus the tag.
            var request = _restSharpSingletonBase.Factory.Create("api/devices/" + deviceId + "/thermostat/changeableValues" + "?changeTag=" + changeTag, Method.PUT);

            request.DateFormat("yyyy-MM-ddTHH:mm");


            
	request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
	request.AddHeader(new KeyValuePair<string,string>("applicationId", SharedConfig.Instance.ApplicationIdNa));
            // The full ThermostatChangeableValuesRequest is the body.
            request.AddBody(thermostatChangeableValues);

            _helper.ExecuteAsync(request, success, ex);
        }
        /// <summary>
        /// Put entire changeableValues book for thermostat.
        /// </summary>
        /// <remarks>
        /// Returns HTTP status 422 (Unprocessable Entity) when validation failed.
        /// </remarks>
        public async Task<IRestResponse> PutChangeableValuesAsync(string accessToken, int deviceId, ThermostatChangeableValuesRequest thermostatChangeableValues, string changeTag)
        {
            // This builds the same request as PutChangeableValues; only the way the result is
            // delivered differs.
            var request = _restSharpSingletonBase.Factory.Create("api/devices/" + deviceId + "/thermostat/changeableValues" + "?changeTag=" + changeTag, Method.PUT);

            request.DateFormat("yyyy-MM-ddTHH:mm");


            
	request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
	request.AddHeader(new KeyValuePair<string,string>("applicationId", SharedConfig.Instance.ApplicationIdNa));
            request.AddBody(thermostatChangeableValues);

	return await _helper.ExecuteTaskAsync(request);
        }

        /// <summary>
        /// Get entire changeableValues book for thermostat.
        /// </summary>
        public void GetChangeableValues(string accessToken, int deviceId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            // This is the same resource the whole-set PUT writes to, but here the id is filled in
            // through the {deviceId} placeholder and no changeTag is sent.
            var request = _restSharpSingletonBase.Factory.Create("api/devices/{deviceId}/thermostat/changeableValues", Method.GET);

            request.DateFormat("yyyy-MM-ddTHH:mm");

			// The placeholder name "deviceId" must match the braces in the path above.
			request.AddUrlSegment("deviceId", Convert.ToString(deviceId));

            
	request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
	request.AddHeader(new KeyValuePair<string,string>("applicationId", SharedConfig.Instance.ApplicationIdNa));

            _helper.ExecuteAsync(request, success, ex);
        }
        /// <summary>
        /// Get entire changeableValues book for thermostat.
        /// </summary>
        public async Task<IRestResponse> GetChangeableValuesAsync(string accessToken, int deviceId)
        {
            // The path and segment must stay identical to GetChangeableValues.
            var request = _restSharpSingletonBase.Factory.Create("api/devices/{deviceId}/thermostat/changeableValues", Method.GET);

            request.DateFormat("yyyy-MM-ddTHH:mm");

			request.AddUrlSegment("deviceId", Convert.ToString(deviceId));

            
	request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
	request.AddHeader(new KeyValuePair<string,string>("applicationId", SharedConfig.Instance.ApplicationIdNa));

	return await _helper.ExecuteTaskAsync(request);
        }
    }
}
