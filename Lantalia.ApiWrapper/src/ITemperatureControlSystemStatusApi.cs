/*
 * Declares a status lookup for one temperature control system by systemId, in callback and Task
 * forms.
 */
using RestSharp.Shim;
using System;
using System.Threading.Tasks;

namespace Lantalia.ApiWrapper
{
    public interface ITemperatureControlSystemStatusApi
    {
        void GetStatus(string accessToken, string systemId, Action<DataResponse<IRestResponse>> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> GetStatusAsync(string accessToken, string systemId);
    }
}
