using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using ExternalConfigurations;
using RestSharp.Shim;
using RenleTec.WebApi.Models.EMEA.Gateway.Requests;

namespace Lantalia.ApiWrapper
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints.
    /// </summary>
    public class GatewayApi : IGatewayApi
    {
        /// <summary>
        /// Same pair of dependencies as the other API classes.
        /// </summary>
        private RestSharpSingletonBase _restSharpSingletonBase;
        private readonly Helper _helper;

        /// <summary>
        /// Instantiates a new instance of a GatewayApi.
        /// </summary>
        /// <param name="restSharpSingletonBase"></param>
        /// <param name="helper"></param>
        public GatewayApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper)
        {
            _restSharpSingletonBase = restSharpSingletonBase;
            _helper = helper;
        }

        /// <summary>
        /// Fetch the gateway by gateway Id.
        ///
        /// <para>Operation: getGatewayByGatewayId</para>
        /// </summary>
        /// <param name="accessToken">Users's access token.</param>
        /// <param name="gatewayId">The gateway identifier.</param>
        /// <param name="success">Success callback.</param>
        /// <param name="ex">Exception callback.</param>
        /// <returns></returns>
        public void GetGatewayByGatewayId(string accessToken, System.String gatewayId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            // Lookup by gateway id through the query string on the shared "gateway" route.
            // DeleteGateway uses this same URL with DELETE.
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/gateway?gatewayId=" + gatewayId, Method.GET);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            // The result goes to the callbacks; the method itself returns nothing.
            _helper.ExecuteAsync(request, success, ex);
        }

        /// <summary>
        /// Fetch the gateway by gateway Id.
        ///
        /// <para>Operation: getGatewayByGatewayId</para>
        /// </summary>
        /// <param name="accessToken">Users's access token.</param>
        /// <param name="gatewayId">The gateway identifier.</param>
        /// <returns></returns>
        public async Task<IRestResponse> GetGatewayByGatewayIdAsync(string accessToken, string gatewayId)
        {
            // Keep in step with GetGatewayByGatewayId.
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/gateway?gatewayId=" + gatewayId, Method.GET);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            return await _helper.ExecuteTaskAsync(request);
        }

        /// <summary>
        /// Fetch the Gateway by location Id.
        ///
        /// <para>Operation: getGatewayByLocationId</para>
        /// </summary>
        /// <param name="accessToken">Users's access token.</param>
        /// <param name="locationId">The location identifier.</param>
        /// <param name="success">Success callback.</param>
        /// <param name="ex">Exception callback.</param>
        /// <returns></returns>
        public void GetGatewayByLocationId(string accessToken, System.String locationId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            // The same "gateway" route, keyed by locationId instead. The query name alone picks
            // the lookup.
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/gateway?locationId=" + locationId, Method.GET);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            _helper.ExecuteAsync(request, success, ex);
        }

        /// <summary>
        /// Fetch the Gateway by location Id.
        ///
        /// <para>Operation: getGatewayByLocationId</para>
        /// </summary>
        /// <param name="accessToken">Users's access token.</param>
        /// <param name="locationId">The location identifier.</param>
        /// <returns></returns>
        public async Task<IRestResponse> GetGatewayByLocationIdAsync(string accessToken, string locationId)
        {
            // Keep in step with GetGatewayByLocationId.
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/gateway?locationId=" + locationId, Method.GET);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            return await _helper.ExecuteTaskAsync(request);
        }

        /// <summary>
        /// Register or add a gateway to a location.
        ///
        /// <para>Operation: postGateway</para>
        /// </summary>
        /// <param name="accessToken">Users's access token.</param>
        /// <param name="locationId">The id of the location.</param>
        /// <param name="registrationRequest">The registration information (includes: mac and passkey).</param>
        /// <param name="success">Success callback.</param>
        /// <param name="ex">Exception callback.</param>
        /// <returns></returns>
        public void PostGateway(string accessToken, System.String locationId, RegisterGatewayRequest registrationRequest, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            // The POST uses the same URL as the location lookup; only the verb makes it a
            // registration.
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/gateway?locationId=" + locationId, Method.POST);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            // Only the callback form adds the registration object's string form as a parameter.
            request.AddParameter("registrationRequest", Convert.ToString(registrationRequest));
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            // The registration object, carrying the mac and passkey per the summary, is sent as
            // the body.
            request.AddBody(registrationRequest);

            // Unlike the PUT methods, the success callback here receives the raw IRestResponse.
            _helper.ExecuteAsync(request, success, ex);
        }

        /// <summary>
        /// Register or add a gateway to a location.
        ///
        /// <para>Operation: postGateway</para>
        /// </summary>
        /// <param name="accessToken">Users's access token.</param>
        /// <param name="locationId">The id of the location.</param>
        /// <param name="registrationRequest">The registration information (includes: mac and passkey).</param>
        /// <returns></returns>
        public async Task<IRestResponse> PostGatewayAsync(string accessToken, string locationId, RegisterGatewayRequest registrationRequest)
        {
            // Mirrors PostGateway without the string parameter.
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/gateway?locationId=" + locationId, Method.POST);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            // The body is the only payload sent in the task form.
            request.AddBody(registrationRequest);

            return await _helper.ExecuteTaskAsync(request);
        }

        /// <summary>
        /// Delete a gateway.
        ///
        /// <para>Operation: deleteGateway</para>
        /// </summary>
        /// <param name="accessToken">Users's access token.</param>
        /// <param name="gatewayId">The gateway identifier.</param>
        /// <param name="success">Success callback.</param>
        /// <param name="ex">Exception callback.</param>
        /// <returns></returns>
        public void DeleteGateway(string accessToken, System.String gatewayId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            // Same URL as GetGatewayByGatewayId; the DELETE verb alone makes this a removal. An
            // empty gatewayId still sends the request.
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/gateway?gatewayId=" + gatewayId, Method.DELETE);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            // Non-blocking; the outcome is reported through the callbacks.
            _helper.ExecuteAsync(request, success, ex);
        }

        /// <summary>
        /// Delete a gateway.
        ///
        /// <para>Operation: deleteGateway</para>
        /// </summary>
        /// <param name="accessToken">Users's access token.</param>
        /// <param name="gatewayId">The gateway identifier.</param>
        /// <returns></returns>
        public async Task<IRestResponse> DeleteGatewayAsync(string accessToken, string gatewayId)
        {
            // Keep in step with DeleteGateway.
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/gateway?gatewayId=" + gatewayId, Method.DELETE);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            return await _helper.ExecuteTaskAsync(request);
        }
    }
}
