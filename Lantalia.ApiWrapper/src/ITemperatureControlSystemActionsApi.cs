/*
 * Declares setting a temperature control system's mode from a TemperatureControlSystemModeRequest,
 * addressed by systemId, with a DataResponseBase success callback or an awaitable IRestResponse.
 */
using RestSharp.Shim;
using System;
using System.Threading.Tasks;
using RenleTec.WebApi.Models.EMEA.TemperatureControl.Requests;

namespace Lantalia.ApiWrapper
{
    public interface ITemperatureControlSystemActionsApi
    {
        void PutMode(string accessToken, string systemId, TemperatureControlSystemModeRequest request, Action<DataResponseBase> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> PutModeAsync(string accessToken, string systemId, TemperatureControlSystemModeRequest request);
    }
}
