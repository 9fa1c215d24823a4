/*
 * Fetches the time zone list for a chosen language with an HTTP GET, in a callback form and an
 * awaitable form. Both forms put the language's string form into the query string, add the bearer
 * token and application id headers, and attach the language as the body. They then pass the
 * request to the injected helper.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RenleTec.WebApi.Models.EMEA.Common.Enums;
using RestSharp.Shim;
using ExternalConfigurations;


namespace Lantalia.ApiWrapper
{
    public class TimeZonesApi : ITimeZonesApi
    {

        private RestSharpSingletonBase _restSharpSingletonBase;
        private readonly Helper _helper;

        /// <summary>
        /// Stores the shared factory holder and the helper. Both methods depend on them.
        /// </summary>
        public TimeZonesApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper)
        {
            _restSharpSingletonBase = restSharpSingletonBase;
            _helper = helper;
        }

        /// <summary>
        /// The outcome reaches the caller only through the success or ex callbacks, because the
        /// method returns void.
        /// </summary>
        public void GetTimezones (string accessToken, Language language, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            // The language is appended through its string form, which C# concatenation obtains by
            // calling ToString on the value.
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/timezones"+"?language="+language, Method.GET); 
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId)); 
            request.AddBody(language);


            _helper.ExecuteAsync(request, success, ex);
        }

      /// <summary>
      /// Awaitable form: it builds the same request and returns the helper's raw IRestResponse.
      /// </summary>
      public async Task<IRestResponse> GetTimezonesAsync (string accessToken, Language language) 
        {
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/timezones"+"?language="+language, Method.GET); 
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId)); 
            request.AddBody(language);


            return await _helper.ExecuteTaskAsync(request);
        }

    }
}
