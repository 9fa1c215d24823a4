/*
 * Declares renaming a temperature zone from a TemperatureZoneZoneNameRequest by zoneId; its
 * success callback gets DataResponse<IRestResponse>, as with the other zone Put calls.
 */
using RestSharp.Shim;
using System;
using System.Threading.Tasks;
using RenleTec.WebApi.Models.EMEA.TemperatureZone.Requests;

namespace Lantalia.ApiWrapper
{
    public interface ITemperatureZoneNameApi
    {
        void PutName(string accessToken, string zoneId, TemperatureZoneZoneNameRequest request, Action<DataResponse<IRestResponse>> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> PutNameAsync(string accessToken, string zoneId, TemperatureZoneZoneNameRequest request);
    }
}
