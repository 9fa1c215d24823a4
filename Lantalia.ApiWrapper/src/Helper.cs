/*
 * Sends requests built elsewhere by creating a client for the configured web API endpoint on each
 * call and running the request through it, either with callbacks or as an awaitable task.
 */
using RestSharp.Shim;
using System;
using System.Threading.Tasks;


namespace Lantalia.ApiWrapper
{
    public class Helper
    {
        public Helper(RestSharpSingletonBase restSharpSingletonBase)
        {
            _restSharpSingletonBase = restSharpSingletonBase;
        }

        private RestSharpSingletonBase _restSharpSingletonBase;

        /// <summary>
        /// Read from the SharedConfig singleton on every send, not cached.
        /// </summary>
        public string GetDomain()
        {
            return ExternalConfigurations.SharedConfig.Instance.WebAPIEndPoint;
        }

        public void ExecuteAsync(IRestRequest restRequest, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> error)
        {
            _restSharpSingletonBase.ClientFactory.Create(GetDomain())
                    .ExecuteAsync(restRequest, success, error);
        }

        /// <summary>
        /// Differs from the overload above only in the type of the success callback.
        /// </summary>
        public void ExecuteAsync(IRestRequest restRequest, Action<DataResponseBase> success, Action<DataResponse<Exception>> error)
        {
            _restSharpSingletonBase.ClientFactory.Create(GetDomain())
                    .ExecuteAsync(restRequest, success, error);
        }

        public async Task<IRestResponse> ExecuteTaskAsync(IRestRequest restRequest)
        {
            return await _restSharpSingletonBase.ClientFactory.Create(GetDomain())
                    .ExecuteTaskAsync(restRequest);
        }
    }
}
