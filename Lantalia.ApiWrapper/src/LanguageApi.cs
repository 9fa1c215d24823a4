/*
 * Requests the language list with a GET to a fixed path, exposed both with callbacks and as a
 * task. Each call creates a new request from the shared factory, sets the date format, and
 * attaches the bearer token and the configured application id. The injected helper then executes
 * the request.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RestSharp.Shim;
using ExternalConfigurations;
using RenleTec.WebApi.Models.EMEA.Common.Enums;

namespace Lantalia.ApiWrapper
{
    public class LanguageApi : ILanguageApi
    {

        private RestSharpSingletonBase _restSharpSingletonBase;
        private readonly Helper _helper;

        public LanguageApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper)
        {
            _restSharpSingletonBase = restSharpSingletonBase;
            _helper = helper;
        }

        /// <summary>
        /// The outcome reaches the caller through the success or ex callbacks that are handed to
        /// the helper.
        /// </summary>
        public void GetLanguages(string accessToken, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/languages", Method.GET); 
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            // The header value is "bearer " followed by the token, so the token "abc" becomes
            // "bearer abc".
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId)); 

            _helper.ExecuteAsync(request, success, ex);
        }

      /// <summary>
      /// Builds the same request as GetLanguages but awaits the helper's ExecuteTaskAsync. The raw
      /// response is returned to the caller.
      /// </summary>
      public async Task<IRestResponse> GetLanguagesAsync (string accessToken) 
        {
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/languages", Method.GET); 
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId)); 

            return await _helper.ExecuteTaskAsync(request);
        }

    }
}
