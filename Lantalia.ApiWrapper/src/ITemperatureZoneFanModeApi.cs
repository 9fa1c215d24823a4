/*
 * Declares setting a zone's fan mode from a TemperatureZoneFanModeRequest; unlike most Put calls
 * in these interfaces, success receives DataResponse<IRestResponse> rather than DataResponseBase.
 */
using RestSharp.Shim;
using System;
using System.Threading.Tasks;
using RenleTec.WebApi.Models.EMEA.TemperatureZone.Requests;

namespace Lantalia.ApiWrapper
{
    public interface ITemperatureZoneFanModeApi
    {
        void PutFanMode(string accessToken, string zoneId, TemperatureZoneFanModeRequest request, Action<DataResponse<IRestResponse>> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> PutFanModeAsync(string accessToken, string zoneId, TemperatureZoneFanModeRequest request);
    }
}
