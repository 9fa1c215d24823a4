using System;
using System.Threading.Tasks;

namespace RestSharp.Shim
{
    /// <summary>
    /// Sends requests to one base address, either through callbacks or as an awaitable task.
    /// </summary>
    public interface IRequestClient
    {
        void ExecuteAsync(IRestRequest restRequest, Action<DataResponse<IRestResponse>> action, Action<DataResponse<Exception>> ex);

        void ExecuteAsync(IRestRequest restRequest, Action<DataResponseBase> action, Action<DataResponse<Exception>> ex);

        void ExecuteAsync(IRestRequest restRequest, Action<IRestResponse> action, Action<Exception> ex);

        Task<IRestResponse> ExecuteTaskAsync(IRestRequest restRequest);
    }
}
