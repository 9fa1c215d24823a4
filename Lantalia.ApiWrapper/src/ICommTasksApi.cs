/*
 * Declares fetching comm tasks by id, either through success and error callbacks or as a task
 * yielding the raw REST response.
 */
using System;
using System.Threading.Tasks;
using RestSharp.Shim;

namespace Lantalia.ApiWrapper
{
    public interface ICommTasksApi
    {
        /// <summary>
        /// Request CommTasks
        /// </summary>
        void GetCommtasks(string accessToken, string commTaskId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
        Task<IRestResponse> GetCommtasksAsync(string accessToken, string commTaskId);
    }
}
