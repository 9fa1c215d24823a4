/*
 * Declares a lookup of one comm task by commTaskId, either as a callback method with success and
 * ex actions or as a Task of IRestResponse.
 */
using System;
using System.Threading.Tasks;
using RestSharp.Shim;
using RenleTec.WebApi.Models.Responses;

namespace Lantalia.ApiWrapper.Na
{
	public interface ICommTasksApi
	{
		void GetCommTasks(string accessToken, int commTaskId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
		Task<IRestResponse> GetCommTasksAsync(string accessToken, int commTaskId);
	}
}
