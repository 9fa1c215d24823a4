/*
 * Wraps the location endpoints under emea/api/v1/location as pairs of methods. In each pair, one
 * method reports through success and error callbacks and the other returns a Task of the raw
 * IRestResponse. Every endpoint method creates its request from the Factory of the injected
 * RestSharpSingletonBase, sets the same date format, and adds a bearer Authorization header and an
 * applicationId header. It then hands the request to the injected Helper to be sent. Every verb
 * passes its id in the query string, and only POST and PUT also attach the NewLocationRequest or
 * EditLocationRequest model as a body.
 */
using RestSharp.Shim;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RenleTec.WebApi.Models.EMEA.Location.Requests;

namespace Lantalia.ApiWrapper
{
    /// <summary>
    /// Keeps no per-call state beyond the two collaborators taken in the constructor, so each call
    /// builds its request from its own arguments and does not depend on an earlier call to this
    /// class.
    /// </summary>
    public class LocationApi : ILocationApi
    {
        /// <summary>
        /// Supplies the Factory from which every method creates its request; it is assigned once,
        /// in the constructor.
        /// </summary>
        private RestSharpSingletonBase _restSharpSingletonBase;
        /// <summary>
        /// Sends the prepared requests: the callback methods call its ExecuteAsync, and the Task
        /// methods await its ExecuteTaskAsync.
        /// </summary>
        private readonly Helper _helper;
        public LocationApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper)
        {
            _restSharpSingletonBase = restSharpSingletonBase;
            _helper = helper;
        }
        #region GET

        /// <summary>
        /// Callback form of the lookup by user. The method returns nothing, so the outcome reaches
        /// the caller through success or ex as _helper reports it. With userId "42" the resource is
        /// emea/api/v1/location?userId=42, and a null userId concatenates as an empty string,
        /// giving ?userId= with no value.
        /// </summary>
        public void GetLocationByUserId(string accessToken, 
                                        string userId,
                                        Action<DataResponse<IRestResponse>> success,
                                        Action<DataResponse<Exception>> ex)
        {
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/location?userId=" + userId, Method.GET);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            // The token is prefixed with the bearer scheme, so a null token still produces the
            // header value "bearer ".
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            // Read from the shared configuration each time a request is built rather than stored
            // in this class.
            request.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));
            // Not awaited, so control returns to the caller as soon as ExecuteAsync returns,
            // possibly before the response arrives.
            _helper.ExecuteAsync(request, success, ex);
        }
        /// <summary>
        /// Builds the same request as GetLocationByUserId, but the caller awaits the IRestResponse
        /// from ExecuteTaskAsync, which is returned without being inspected here.
        /// </summary>
        public async Task<IRestResponse> GetLocationByUserIdAsync(string accessToken, 
                                                                  string userId)
        {
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/location?userId=" + userId, Method.GET);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));
            return await _helper.ExecuteTaskAsync(request);
        }
        /// <summary>
        /// Looks up by location instead of by user: locationId "7" gives
        /// emea/api/v1/location?locationId=7, with the same headers and callback handling as the
        /// user lookup.
        /// </summary>
        public void GetLocationByLocationId(string accessToken, 
                                            string locationId, 
                                            Action<DataResponse<IRestResponse>> success, 
                                            Action<DataResponse<Exception>> ex)
        {
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/location?locationId=" + locationId, Method.GET);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));
            _helper.ExecuteAsync(request, success, ex);
        }
        /// <summary>
        /// Task form of GetLocationByLocationId, returning whatever response ExecuteTaskAsync
        /// produces.
        /// </summary>
        public async Task<IRestResponse> GetLocationByLocationIdAsync(string accessToken, 
                                                                      string locationId)
        {
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/location?locationId=" + locationId, Method.GET);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));
            return await _helper.ExecuteTaskAsync(request);
        }
        #endregion
        #region POST
        /// <summary>
        /// Creates a location for userId and sends the model in two ways. The first is a parameter
        /// named "request" holding Convert.ToString(request), which is the model's ToString text,
        /// or an empty string when the model is null. The second is the body, attached through
        /// AddBody. The local is called webRequest because the parameter already uses the name
        /// request.
        /// </summary>
        public void PostLocation(string accessToken, 
                                 string userId, 
                                 NewLocationRequest request, 
                                 Action<DataResponse<IRestResponse>> success,
                                 Action<DataResponse<Exception>> ex)
        {
            var webRequest = _restSharpSingletonBase.Factory.Create("emea/api/v1/location?userId=" + userId, Method.POST);
            webRequest.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            webRequest.AddParameter("request", Convert.ToString(request));
            webRequest.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            webRequest.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));
            webRequest.AddBody(request);
            _helper.ExecuteAsync(webRequest, success, ex);
        }
        /// <summary>
        /// Unlike PostLocation, this variant adds no "request" parameter, so only the body carries
        /// the model.
        /// </summary>
        public async Task<IRestResponse> PostLocationAsync(string accessToken, 
                                                           string userId, 
                                                           NewLocationRequest request)
        {
            var webRequest = _restSharpSingletonBase.Factory.Create("emea/api/v1/location?userId=" + userId, Method.POST);
            webRequest.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            webRequest.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            webRequest.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));
            webRequest.AddBody(request);
            return await _helper.ExecuteTaskAsync(webRequest);
        }
        #endregion
        #region PUT
        /// <summary>
        /// Edits the location named by locationId in the query string, sending the model both as a
        /// "request" parameter and as the body, like PostLocation. The success callback takes
        /// DataResponseBase rather than DataResponse&lt;IRestResponse&gt;, so this call binds to
        /// the ExecuteAsync signature that accepts that callback type.
        /// </summary>
        public void PutLocation(string accessToken, 
                                string locationId, 
                                EditLocationRequest request, 
                                Action<DataResponseBase> success, 
                                Action<DataResponse<Exception>> ex)
        {
            var webRequest = _restSharpSingletonBase.Factory.Create("emea/api/v1/location?locationId=" + locationId, Method.PUT);
            webRequest.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz"); 
            webRequest.AddParameter("request", Convert.ToString(request));
            webRequest.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            webRequest.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));
            webRequest.AddBody(request);
            _helper.ExecuteAsync(webRequest, success, ex);
        }
        /// <summary>
        /// Task form of PutLocation that sends the model only as the body, with no "request"
        /// parameter.
        /// </summary>
        public async Task<IRestResponse> PutLocationAsync(string accessToken, 
                                                          string locationId, 
                                                          EditLocationRequest request)
        {
            var webRequest = _restSharpSingletonBase.Factory.Create("emea/api/v1/location?locationId=" + locationId, Method.PUT);
            webRequest.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            webRequest.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            webRequest.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));
            webRequest.AddBody(request);
            return await _helper.ExecuteTaskAsync(webRequest);
        }
        #endregion
        #region DELETE
        /// <summary>
        /// Deletes by locationId without a body; as with PUT, the success callback receives a
        /// DataResponseBase.
        /// </summary>
        public void DeleteLocation(string accessToken, 
                                   string locationId, 
                                   Action<DataResponseBase> success, 
                                   Action<DataResponse<Exception>> ex)
        {
            var webRequest = _restSharpSingletonBase.Factory.Create("emea/api/v1/location?locationId=" + locationId, Method.DELETE);
            webRequest.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            webRequest.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            webRequest.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));
            _helper.ExecuteAsync(webRequest, success, ex);
        }
        /// <summary>
        /// Task form of DeleteLocation, returning the response from ExecuteTaskAsync unchanged.
        /// </summary>
        public async Task<IRestResponse> DeleteLocationAsync(string accessToken, 
                                                             string locationId)
        {
            var webRequest = _restSharpSingletonBase.Factory.Create("emea/api/v1/location?locationId=" + locationId, Method.DELETE);
            webRequest.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            webRequest.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            webRequest.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));
            return await _helper.ExecuteTaskAsync(webRequest);
        }
        #endregion
    }
}
