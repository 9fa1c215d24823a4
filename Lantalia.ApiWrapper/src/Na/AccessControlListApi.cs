/*
 * Reads, replaces and deletes a user's access control list entries over the api/accessControlList
 * resource. Every method builds a request from the shared factory, sets the same date pattern, an
 * Authorization bearer header and an applicationId header from SharedConfig, and then hands it to
 * the shared Helper. Each callback method passes its success and ex actions on to
 * _helper.ExecuteAsync and returns nothing. Each Async twin builds the same request and returns
 * whatever _helper.ExecuteTaskAsync yields, without checking the status. All ids are ints placed
 * in the query string.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ExternalConfigurations;
using RestSharp.Shim;
using RenleTec.WebApi.Models.Requests;

namespace Lantalia.ApiWrapper.Na
{
    public class AccessControlListApi : IAccessControlListApi
    {
        /// <summary>
        /// The shared request factory comes from here; every method reads it through
        /// Factory.Create, and no method here replaces it.
        /// </summary>
        private RestSharpSingletonBase _restSharpSingletonBase;

        private readonly Helper _helper;

        /// <summary>
        /// Both dependencies are taken as given and not checked, so a null argument surfaces only
        /// when a method first builds or sends a request.
        /// </summary>
        public AccessControlListApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper)
        {
            _restSharpSingletonBase = restSharpSingletonBase;
            _helper = helper;
        }

        /// <summary>
        /// Builds a GET for the user's list and passes both callbacks along with it, so results
        /// reach the caller only through those callbacks.
        /// </summary>
        public void GetAccessControlList(string accessToken, int userId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            // The int id is formatted straight into the query string; for example, userId 42 gives
            // api/accessControlList?userId=42.
            var restRequest = _restSharpSingletonBase.Factory.Create(string.Format("api/accessControlList?userId={0}", userId), Method.GET);
            restRequest.DateFormat("yyyy-MM-ddTHH:mm");
            restRequest.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            // This applicationId header comes from configuration and is separate from any
            // applicationId the caller passes to the delete methods.
            restRequest.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationIdNa));
            _helper.ExecuteAsync(restRequest, success, ex);
        }

        /// <summary>
        /// Builds the same GET as the callback version and returns the helper's response as is,
        /// leaving status checks to the caller.
        /// </summary>
        public async Task<IRestResponse> GetAccessControlListAsync(string accessToken, int userId)
        {
            var restRequest = _restSharpSingletonBase.Factory.Create(string.Format("api/accessControlList?userId={0}", userId), Method.GET);
            restRequest.DateFormat("yyyy-MM-ddTHH:mm");
            restRequest.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            restRequest.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationIdNa));
            return await _helper.ExecuteTaskAsync(restRequest);
        }

        /// <summary>
        /// Sends a PUT for the user with the items as the body; success is reported only as a
        /// DataResponseBase.
        /// </summary>
        public void PutAccessControlList(string accessToken, int userId, IEnumerable<AccessControlListItemRequest> accessControllistItems, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex)
        {
            var restRequest = _restSharpSingletonBase.Factory.Create(string.Format("api/accessControlList?userId={0}", userId), Method.PUT);
            restRequest.DateFormat("yyyy-MM-ddTHH:mm");
            restRequest.AddParameter("accessControllistItems", Convert.ToString(accessControllistItems));
            restRequest.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            restRequest.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationIdNa));
            // The headers and date pattern are set first, so the request is complete when it goes
            // to the helper on the next line.
            restRequest.AddBody(accessControllistItems);
            _helper.ExecuteAsync(restRequest, success, ex);
        }

        public async Task<IRestResponse> PutAccessControlListAsync(string accessToken, int userId, IEnumerable<AccessControlListItemRequest> accessControllistItems)
        {
            var restRequest = _restSharpSingletonBase.Factory.Create(string.Format("api/accessControlList?userId={0}", userId), Method.PUT);
            restRequest.DateFormat("yyyy-MM-ddTHH:mm");
            restRequest.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            restRequest.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationIdNa));
            restRequest.AddBody(accessControllistItems);
            return await _helper.ExecuteTaskAsync(restRequest);
        }

        /// <summary>
        /// Removes one entry identified by user, device and application ids, all sent as query
        /// parameters.
        /// </summary>
        public void DeleteAccessControlList(string accessToken, int userId, int deviceId, int applicationId, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex)
        {
            // For example, userId 42, deviceId 7 and applicationId 3 give
            // api/accessControlList?userId=42&deviceId=7&applicationId=3.
            var restRequest = _restSharpSingletonBase.Factory.Create(string.Format("api/accessControlList?userId={0}&deviceId={1}&applicationId={2}", userId, deviceId, applicationId), Method.DELETE);
            restRequest.DateFormat("yyyy-MM-ddTHH:mm");
            restRequest.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            restRequest.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationIdNa));
            _helper.ExecuteAsync(restRequest, success, ex);
        }

        /// <summary>
        /// Builds the same DELETE as the callback version and returns the raw response.
        /// </summary>
        public async Task<IRestResponse> DeleteAccessControlListAsync(string accessToken, int userId, int deviceId, int applicationId)
        {
            var restRequest = _restSharpSingletonBase.Factory.Create(string.Format("api/accessControlList?userId={0}&deviceId={1}&applicationId={2}", userId, deviceId, applicationId), Method.DELETE);
            restRequest.DateFormat("yyyy-MM-ddTHH:mm");
            restRequest.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            restRequest.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationIdNa));
            return await _helper.ExecuteTaskAsync(restRequest);
        }
    }
}
