/*
 * Retrieves the country list with an HTTP GET that takes no parameters apart from the access
 * token. The callback method and the awaitable method build identical requests from the shared
 * factory, each with an authorization header and an application id header. Only the way the helper
 * returns the result differs between them.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RenleTec.WebApi.Models.EMEA.Common.Enums;
using RestSharp.Shim;
using ExternalConfigurations;

namespace Lantalia.ApiWrapper
{
    public class CountryApi : ICountryApi
    {

        private RestSharpSingletonBase _restSharpSingletonBase;
        private readonly Helper _helper;

        public CountryApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper)
        {
            _restSharpSingletonBase = restSharpSingletonBase;
            _helper = helper;
        }

        /// <summary>
        /// The helper delivers results only through the success or ex callbacks, because this
        /// method returns void.
        /// </summary>
        public void GetCountries (string accessToken, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/countries", Method.GET); 
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            // The application id is read from SharedConfig each time a request is built, so every
            // request carries the value configured at that moment.
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            _helper.ExecuteAsync(request, success, ex);
        }

      /// <summary>
      /// Awaitable twin of GetCountries, with the same path and headers. The caller receives the
      /// unparsed IRestResponse.
      /// </summary>
      public async Task<IRestResponse> GetCountriesAsync (string accessToken) 
        {
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/countries", Method.GET); 
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            return await _helper.ExecuteTaskAsync(request);
        }

    }
}
