/*
 * Reads, writes and deletes vendor-specific data stored on a user account at
 * emea/api/v1/userAccount/{userId}/vendorData. Data is selected by a vendorPrefix and, optionally,
 * a key. All paths are built by string concatenation, not placeholders. The two delete methods
 * pass vendorPrefix and key through Uri.EscapeDataString, while the read methods insert them
 * exactly as passed. Each operation pairs a callback form through Helper.ExecuteAsync with an
 * awaitable form through Helper.ExecuteTaskAsync.
 */
using RestSharp.Shim;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RenleTec.WebApi.Models.EMEA.UserAccount.Requests;
using RenleTec.WebApi.Models.EMEA.UserAccount.Responses;

namespace Lantalia.ApiWrapper
{
    public class VendorDataApi : IVendorDataApi
    {
        /// <summary>
        /// Request factory. It is set only by the constructor.
        /// </summary>
        private RestSharpSingletonBase _restSharpSingletonBase;
            private readonly Helper _helper;

            public VendorDataApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper)
            {
                _restSharpSingletonBase = restSharpSingletonBase;
                _helper = helper;

            }

            /// <summary>
            /// Reads all vendor data under one prefix. The result reaches success or ex.
            /// </summary>
            public void GetVendorDataByUserIdAndVendorPrefix (string accessToken, System.String userId, System.String vendorPrefix, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
            {
                // userId "42" and vendorPrefix "pfx" give
                // "emea/api/v1/userAccount/42/vendorData?vendorPrefix=pfx". A null prefix
                // concatenates as empty.
                var _request = _restSharpSingletonBase.Factory.Create("emea/api/v1/userAccount/" + userId + "/vendorData?vendorPrefix=" + vendorPrefix, Method.GET);
                _request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
                _request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
                _request.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));

                // The request is complete once both headers are set, since a GET carries no body
                // here.
                _helper.ExecuteAsync(_request,success, ex);
            }

            /// <summary>
            /// Awaitable twin of GetVendorDataByUserIdAndVendorPrefix.
            /// </summary>
            public async Task<IRestResponse> GetVendorDataByUserIdAndVendorPrefixAsync (string accessToken, System.String userId, System.String vendorPrefix)
            {
                var _request = _restSharpSingletonBase.Factory.Create("emea/api/v1/userAccount/" + userId + "/vendorData?vendorPrefix=" + vendorPrefix, Method.GET);
                _request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
                _request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
                _request.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));

                return await _helper.ExecuteTaskAsync(_request);
            }


            /// <summary>
            /// Narrows the read to one key under the prefix.
            /// </summary>
            public void GetVendorDataByUserIdAndVendorPrefixAndKey (string accessToken, System.String userId, System.String vendorPrefix, System.String key, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
            {
                // Adds a second query value, so prefix "pfx" and key "k" end the path with
                // "?vendorPrefix=pfx&key=k".
                var _request = _restSharpSingletonBase.Factory.Create("emea/api/v1/userAccount/" + userId + "/vendorData?vendorPrefix=" + vendorPrefix + "&key=" + key, Method.GET);
                _request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
                _request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
                _request.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));

                _helper.ExecuteAsync(_request,success, ex);
            }

            /// <summary>
            /// Awaitable twin of GetVendorDataByUserIdAndVendorPrefixAndKey.
            /// </summary>
            public async Task<IRestResponse> GetVendorDataByUserIdAndVendorPrefixAndKeyAsync (string accessToken, System.String userId, System.String vendorPrefix, System.String key)
            {
                var _request = _restSharpSingletonBase.Factory.Create("emea/api/v1/userAccount/" + userId + "/vendorData?vendorPrefix=" + vendorPrefix + "&key=" + key, Method.GET);
                _request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
                _request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
                _request.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));

                return await _helper.ExecuteTaskAsync(_request);
            }


            /// <summary>
            /// Writes vendor data for userId. Prefix and key are not in the path, so they can only
            /// travel in the request body.
            /// </summary>
            public void PutVendorData (string accessToken, System.String userId, UpdateVendorDataRequest request, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex)
            {
                var _request = _restSharpSingletonBase.Factory.Create("emea/api/v1/userAccount/" + userId + "/vendorData", Method.PUT);
                _request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
                _request.AddParameter("request", Convert.ToString(request));
                _request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
                _request.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));
                // The UpdateVendorDataRequest object is handed to AddBody as the PUT payload.
                _request.AddBody(request);
                _helper.ExecuteAsync(_request,success, ex);
            }

            /// <summary>
            /// Awaitable twin of PutVendorData.
            /// </summary>
            public async Task<IRestResponse> PutVendorDataAsync (string accessToken, System.String userId, UpdateVendorDataRequest request)
            {
                var _request = _restSharpSingletonBase.Factory.Create("emea/api/v1/userAccount/" + userId + "/vendorData", Method.PUT);
                _request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
                _request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
                _request.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));
                _request.AddBody(request);
                return await _helper.ExecuteTaskAsync(_request);
            }


            /// <summary>
            /// Deletes one key under a prefix. Success arrives as DataResponseBase, failure through
            /// ex.
            /// </summary>
            public void DeleteVendorData (string accessToken, System.String userId, System.String vendorPrefix, System.String key, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex)
            {
                // Each value is null-coalesced to empty and then percent-escaped. So prefix "a b"
                // with a null key yields "?vendorPrefix=a%20b&key=", and "&" or "=" in a value
                // cannot split the query.
                var _request = _restSharpSingletonBase.Factory.Create("emea/api/v1/userAccount/" + userId + "/vendorData?vendorPrefix=" + Uri.EscapeDataString(vendorPrefix ?? string.Empty) + "&key=" + Uri.EscapeDataString(key ?? string.Empty), Method.DELETE);
                _request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
                _request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
                _request.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));
                _helper.ExecuteAsync(_request,success, ex);
            }

            /// <summary>
            /// Awaitable twin of DeleteVendorData, applying the same escaping rules.
            /// </summary>
            public async Task<IRestResponse> DeleteVendorDataAsync (string accessToken, System.String userId, System.String vendorPrefix, System.String key)
            {
                var _request = _restSharpSingletonBase.Factory.Create("emea/api/v1/userAccount/" + userId + "/vendorData?vendorPrefix=" + Uri.EscapeDataString(vendorPrefix ?? string.Empty) + "&key=" + Uri.EscapeDataString(key ?? string.Empty), Method.DELETE);
                _request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
                _request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
                _request.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));
                return await _helper.ExecuteTaskAsync(_request);
            }

    }
}
