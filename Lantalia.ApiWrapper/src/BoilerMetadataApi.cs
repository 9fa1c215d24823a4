/*
 * Wraps the boiler metadata and boiler catalogue endpoints as pairs of methods, one reporting
 * through success and error callbacks and one returning a Task of the raw response. Each method
 * builds a request from a path template through the shared RestSharpSingletonBase factory, fills
 * its URL segments, adds a bearer Authorization header and an applicationId header from
 * SharedConfig, and hands the request to Helper to send. No response is parsed here, so callers
 * read the IRestResponse themselves.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using RestSharp.Shim;
using RenleTec.WebApi.Models.EMEA.BoilerDiagnostics.Requests;
using ExternalConfigurations;

namespace Lantalia.ApiWrapper
{
    public class BoilerMetadataApi
        : IBoilerMetadataApi
    {
        /// <summary>
        /// Stores the collaborators without checking them, so a null argument only shows up when a
        /// method first dereferences it.
        /// </summary>
        public BoilerMetadataApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper)
        {
            _restSharpSingletonBase = restSharpSingletonBase;
            _helper = helper;
        }

        /// <summary>
        /// Used only for its Factory, which creates the request objects; the client that sends them
        /// comes from Helper.
        /// </summary>
        RestSharpSingletonBase _restSharpSingletonBase;
        private readonly Helper _helper;

        /// <summary>
        /// Returns as soon as the request is handed to Helper, and the outcome arrives later
        /// through success with the response or through ex with the exception; macId "A1" gives the
        /// path api/boilerMetadata/A1.
        /// </summary>
        public void GetBoilerMetadata(string accessToken, string macId, System.Action<DataResponse<IRestResponse>> success, System.Action<DataResponse<System.Exception>> ex)
        {   
            // create path and map variables
            var request = _restSharpSingletonBase.Factory.Create("api/boilerMetadata/{macId}", Method.GET);
            // Every request in this class sets this same date format string, so a change here has
            // to be repeated in each method to keep them consistent.
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
           
            // header and form params
            request.AddUrlSegment("macId", System.Convert.ToString(macId));
            // string.Concat treats a null token as empty, so a missing token still sends the
            // header with only the "bearer " prefix instead of throwing here; token "abc" gives
            // "bearer abc".
            request.AddHeader(new KeyValuePair<string, string>("Authorization", string.Concat("bearer ", accessToken)));
            // The application id is read from the SharedConfig singleton at call time rather than
            // stored in this class.
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            

            _helper.ExecuteAsync(request, success, ex);
            
        }

        /// <summary>
        /// Builds the same request as GetBoilerMetadata but awaits it and returns the response;
        /// this method makes no status check, so the caller must inspect the response.
        /// </summary>
        public async Task<IRestResponse> GetBoilerMetadataAsync(string accessToken, string macId)
        {   
            // create path and map variables
            var request = _restSharpSingletonBase.Factory.Create("api/boilerMetadata/{macId}", Method.GET);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
           
            // header and form params
            request.AddUrlSegment("macId", System.Convert.ToString(macId));
            request.AddHeader(new KeyValuePair<string, string>("Authorization", string.Concat("bearer ", accessToken)));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            

            return await _helper.ExecuteTaskAsync(request);
            
        }

        /// <summary>
        /// Passing a DataResponseBase success callback selects the Helper.ExecuteAsync overload
        /// that takes that callback type, unlike the GET methods.
        /// </summary>
        public void PutBoilerMetadata(string accessToken, string macId, UpdateBoilerMetadataRequest request, System.Action<DataResponseBase> success, System.Action<DataResponse<System.Exception>> ex)
        {   
            // create path and map variables
            var requestRaw = _restSharpSingletonBase.Factory.Create("api/boilerMetadata/{macId}", Method.PUT);
            requestRaw.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
           
            // header and form params
            requestRaw.AddUrlSegment("macId", System.Convert.ToString(macId));
            // The parameter holds Convert.ToString of the object: whatever its ToString returns,
            // or an empty string when request is null.
            requestRaw.AddParameter("request", System.Convert.ToString(request)); // form parameter
            requestRaw.AddHeader(new KeyValuePair<string, string>("Authorization", string.Concat("bearer ", accessToken)));
            requestRaw.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            // The same object is also added as the body, so this request carries both the
            // parameter and the body.
            requestRaw.AddBody(request);
            

            _helper.ExecuteAsync(requestRaw, success, ex);
            
        }

        /// <summary>
        /// Unlike PutBoilerMetadata, this adds no "request" parameter, so only the body carries the
        /// update.
        /// </summary>
        public async Task<IRestResponse> PutBoilerMetadataAsync(string accessToken, string macId, UpdateBoilerMetadataRequest request)
        {   
            // create path and map variables
            var requestRaw = _restSharpSingletonBase.Factory.Create("api/boilerMetadata/{macId}", Method.PUT);
            requestRaw.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
           
            // header and form params
            requestRaw.AddUrlSegment("macId", System.Convert.ToString(macId));
            requestRaw.AddHeader(new KeyValuePair<string, string>("Authorization", string.Concat("bearer ", accessToken)));
            requestRaw.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            requestRaw.AddBody(request);
            

            return await _helper.ExecuteTaskAsync(requestRaw);
            
        }

        /// <summary>
        /// Uses a fixed path with no URL segments, so only the two headers depend on the caller and
        /// the configuration.
        /// </summary>
        public void GetBrands(string accessToken, System.Action<DataResponse<IRestResponse>> success, System.Action<DataResponse<System.Exception>> ex)
        {   
            // create path and map variables
            var request = _restSharpSingletonBase.Factory.Create("api/boiler/brands", Method.GET);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
           
            // header and form params
            request.AddHeader(new KeyValuePair<string, string>("Authorization", string.Concat("bearer ", accessToken)));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            

            _helper.ExecuteAsync(request, success, ex);
            
        }

        public async Task<IRestResponse> GetBrandsAsync(string accessToken)
        {   
            // create path and map variables
            var request = _restSharpSingletonBase.Factory.Create("api/boiler/brands", Method.GET);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
           
            // header and form params
            request.AddHeader(new KeyValuePair<string, string>("Authorization", string.Concat("bearer ", accessToken)));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            

            return await _helper.ExecuteTaskAsync(request);
            
        }

        /// <summary>
        /// Fills the {brand} placeholder from brand, so brand "X" requests
        /// api/boiler/brands/X/families.
        /// </summary>
        public void GetFamilies(string accessToken, string brand, System.Action<DataResponse<IRestResponse>> success, System.Action<DataResponse<System.Exception>> ex)
        {   
            // create path and map variables
            var request = _restSharpSingletonBase.Factory.Create("api/boiler/brands/{brand}/families", Method.GET);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
           
            // header and form params
            request.AddUrlSegment("brand", System.Convert.ToString(brand));
            request.AddHeader(new KeyValuePair<string, string>("Authorization", string.Concat("bearer ", accessToken)));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            

            _helper.ExecuteAsync(request, success, ex);
            
        }

        public async Task<IRestResponse> GetFamiliesAsync(string accessToken, string brand)
        {   
            // create path and map variables
            var request = _restSharpSingletonBase.Factory.Create("api/boiler/brands/{brand}/families", Method.GET);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
           
            // header and form params
            request.AddUrlSegment("brand", System.Convert.ToString(brand));
            request.AddHeader(new KeyValuePair<string, string>("Authorization", string.Concat("bearer ", accessToken)));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            

            return await _helper.ExecuteTaskAsync(request);
            
        }

        /// <summary>
        /// Both placeholders are matched by name, so the order of the two AddUrlSegment calls does
        /// not matter; brand "X" and family "F" give api/boiler/brands/X/families/F/models.
        /// </summary>
        public void GetModels(string accessToken, string brand, string family, System.Action<DataResponse<IRestResponse>> success, System.Action<DataResponse<System.Exception>> ex)
        {   
            // create path and map variables
            var request = _restSharpSingletonBase.Factory.Create("api/boiler/brands/{brand}/families/{family}/models", Method.GET);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
           
            // header and form params
            request.AddUrlSegment("brand", System.Convert.ToString(brand));
            request.AddUrlSegment("family", System.Convert.ToString(family));
            request.AddHeader(new KeyValuePair<string, string>("Authorization", string.Concat("bearer ", accessToken)));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            

            _helper.ExecuteAsync(request, success, ex);
            
        }

        public async Task<IRestResponse> GetModelsAsync(string accessToken, string brand, string family)
        {   
            // create path and map variables
            var request = _restSharpSingletonBase.Factory.Create("api/boiler/brands/{brand}/families/{family}/models", Method.GET);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
           
            // header and form params
            request.AddUrlSegment("brand", System.Convert.ToString(brand));
            request.AddUrlSegment("family", System.Convert.ToString(family));
            request.AddHeader(new KeyValuePair<string, string>("Authorization", string.Concat("bearer ", accessToken)));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            

            return await _helper.ExecuteTaskAsync(request);
            
        }
    }
}
