/*
 * Builds GET requests for a single comm task and sends them in one of two ways. The callback form
 * hands the request to _helper.ExecuteAsync, and the result reaches the caller only through the
 * success or ex delegate. The awaitable form returns the IRestResponse from
 * _helper.ExecuteTaskAsync. Both forms get the request from the factory on the injected
 * RestSharpSingletonBase, then add the bearer token and the configured ApplicationIdNa value as
 * headers.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RestSharp.Shim;
using RenleTec.WebApi.Models.Responses;
using ExternalConfigurations;
using System.Net.Http;
using System.Net;

namespace Lantalia.ApiWrapper.Na
{
    /// <inheritdoc />
    public class CommTasksApi : ICommTasksApi
    {
       private RestSharpSingletonBase _restSharpSingletonBase;
       private readonly Helper _helper;

       /// <summary>
       /// Neither argument is checked, so a null passed here only shows up as a
       /// NullReferenceException on the first call.
       /// </summary>
       public CommTasksApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper)
       {
           _restSharpSingletonBase = restSharpSingletonBase;
           _helper = helper;
       }
 
        /// <summary>
        /// Get a comm task
        /// </summary>
        public void GetCommTasks(string accessToken, int commTaskId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            // The id goes into the query string rather than the path: commTaskId 7 gives the
            // resource "api/commTasks?commTaskId=7".
            var request = _restSharpSingletonBase.Factory.Create("api/commTasks" + "?" + "commTaskId" + "=" + commTaskId, Method.GET);

            request.DateFormat("yyyy-MM-ddTHH:mm");


            
	// String concatenation turns a null accessToken into the bare value "bearer " instead of
	// throwing.
	request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
	request.AddHeader(new KeyValuePair<string,string>("applicationId", SharedConfig.Instance.ApplicationIdNa));

            _helper.ExecuteAsync(request, success, ex);
        }
        /// <summary>
        /// Get a comm task
        /// </summary>
        public async Task<IRestResponse> GetCommTasksAsync(string accessToken, int commTaskId)
        {
            // This builds the same resource and headers as GetCommTasks, so a change to either
            // method has to be copied to the other.
            var request = _restSharpSingletonBase.Factory.Create("api/commTasks" + "?" + "commTaskId" + "=" + commTaskId, Method.GET);

            request.DateFormat("yyyy-MM-ddTHH:mm");


            
	request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
	request.AddHeader(new KeyValuePair<string,string>("applicationId", SharedConfig.Instance.ApplicationIdNa));

	return await _helper.ExecuteTaskAsync(request);
        }
    }
}
