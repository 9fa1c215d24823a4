/*
 * Queries the locations of one contractor: a paged list, plus the locationInfo and detail views of
 * a single location. Single-location calls build the path from a template whose {contractorId} and
 * {locationId} placeholders are filled by AddUrlSegment, while the paged list formats the
 * contractor id, page size and page index straight into the string with string.Format. Each query
 * has a callback form routed through Helper.ExecuteAsync and an awaitable form returning the
 * response from Helper.ExecuteTaskAsync, and every request gets the bearer-token and applicationId
 * headers.
 */
using ExternalConfigurations;
using RestSharp.Shim;
using System;
using System.Threading.Tasks;


namespace Lantalia.ApiWrapper
{   

    public class ContractorLocationsApi : IContractorLocationsApi
    {
        /// <summary>
        /// The factory behind the first field builds each request and the second field executes it;
        /// both are injected once through the constructor.
        /// </summary>
        private RestSharpSingletonBase _restSharpSingletonBase; private readonly Helper _helper;
        public ContractorLocationsApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper) { _restSharpSingletonBase = restSharpSingletonBase; _helper = helper; }

        public void GetLocationInfo(String accessToken, String contractorId, String locationId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            // The braces are RestSharp URL-segment placeholders, not string.Format slots; each is
            // filled by the AddUrlSegment call of the same name below.
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/contractor/{contractorId}/location/{locationId}/locationInfo");
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            // Convert.ToString on a string returns it unchanged, so contractorId "C1" and
            // locationId "L9" resolve the path to
            // emea/api/v1/contractor/C1/location/L9/locationInfo.
            request.AddUrlSegment("contractorId", System.Convert.ToString(contractorId));
            request.AddUrlSegment("locationId", System.Convert.ToString(locationId));
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            _helper.ExecuteAsync(request, success, ex);
        }

        /// <summary>
        /// Awaitable form of GetLocationInfo with the same template and segment values, returning
        /// the IRestResponse.
        /// </summary>
        public async Task<IRestResponse> GetLocationInfoAsync(string accessToken, string contractorId, string locationId)
        {
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/contractor/{contractorId}/location/{locationId}/locationInfo");
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddUrlSegment("contractorId", System.Convert.ToString(contractorId));
            request.AddUrlSegment("locationId", System.Convert.ToString(locationId));
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            return await _helper.ExecuteTaskAsync(request);
        }

        public void GetLocation(String accessToken, String contractorId, Int32 pageSize, Int32 pageIndex, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            // string.Format fills {0} to {2} directly: contractorId "C1", pageSize 20 and
            // pageIndex 0 give emea/api/v1/contractor/C1/location?pageSize=20&pageIndex=0, and
            // both integers are passed on unchanged, including zero or negative values.
            var request = _restSharpSingletonBase.Factory.Create(string.Format("emea/api/v1/contractor/{0}/location?pageSize={1}&pageIndex={2}", contractorId, pageSize, pageIndex));
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            _helper.ExecuteAsync(request, success, ex);
        }

        /// <summary>
        /// Awaitable form of GetLocation; it builds the same paged path and returns the response
        /// instead of invoking callbacks.
        /// </summary>
        public async Task<IRestResponse> GetLocationAsync(string accessToken, string contractorId, int pageSize, int pageIndex)
        {
            var request = _restSharpSingletonBase.Factory.Create(string.Format("emea/api/v1/contractor/{0}/location?pageSize={1}&pageIndex={2}", contractorId, pageSize, pageIndex));
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            return await _helper.ExecuteTaskAsync(request);
        }

        /// <summary>
        /// Uses the same placeholders and segment filling as GetLocationInfo, but the last path
        /// segment is detail.
        /// </summary>
        public void GetDetail(String accessToken, String contractorId, String locationId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/contractor/{contractorId}/location/{locationId}/detail");
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddUrlSegment("contractorId", System.Convert.ToString(contractorId));
            request.AddUrlSegment("locationId", System.Convert.ToString(locationId));
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            _helper.ExecuteAsync(request, success, ex);
        }

        /// <summary>
        /// Awaitable form of GetDetail, returning the IRestResponse from Helper.ExecuteTaskAsync.
        /// </summary>
        public async Task<IRestResponse> GetDetailAsync(string accessToken, string contractorId, string locationId)
        {
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/contractor/{contractorId}/location/{locationId}/detail");
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddUrlSegment("contractorId", System.Convert.ToString(contractorId));
            request.AddUrlSegment("locationId", System.Convert.ToString(locationId));
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            return await _helper.ExecuteTaskAsync(request);
        }
    
    }
}
