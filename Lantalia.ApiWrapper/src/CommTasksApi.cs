/*
 * Fetches comm tasks for a single comm task id with an HTTP GET, in a callback form and an
 * awaitable form. Both forms build the same request from the shared request factory, add the
 * bearer token and the configured application id as headers, and then pass the request to the
 * injected helper to run.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RenleTec.WebApi.Models.EMEA.Common.Enums;
using RestSharp.Shim;
using ExternalConfigurations;


namespace Lantalia.ApiWrapper
{
    public class CommTasksApi : ICommTasksApi
    {

        private RestSharpSingletonBase _restSharpSingletonBase;
        private readonly Helper _helper;

        public CommTasksApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper)
        {
            _restSharpSingletonBase = restSharpSingletonBase;
            _helper = helper;
        }

        /// <summary>
        /// Callback form: it returns nothing, so the caller gets the outcome only through whichever
        /// of success or ex the helper invokes.
        /// </summary>
        public void GetCommtasks(string accessToken, string commTaskId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            // commTaskId is joined into the query string as is, so a null id gives
            // "emea/api/v1/commtasks?commTaskId=", because C# string concatenation treats null as
            // empty.
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/commtasks"+"?commTaskId="+commTaskId, Method.GET); 
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId)); 

            _helper.ExecuteAsync(request, success, ex);
        }

      /// <summary>
      /// Awaits the helper's task and returns the raw IRestResponse without parsing it.
      /// </summary>
      public async Task<IRestResponse> GetCommtasksAsync(string accessToken, string commTaskId) 
        {
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/commtasks"+"?commTaskId="+commTaskId, Method.GET); 
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId)); 


            return await _helper.ExecuteTaskAsync(request);
        }

    }
}
