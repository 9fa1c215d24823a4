/*
 * Declares three setpoint writes for a temperature zone, heat, cool and single, each taking its
 * own request type and each offered as a callback method and a Task method returning
 * IRestResponse. All three success callbacks receive DataResponse<IRestResponse>.
 */
using RestSharp.Shim;
using System;
using System.Threading.Tasks;
using RenleTec.WebApi.Models.EMEA.TemperatureZone.Requests;

namespace Lantalia.ApiWrapper
{
    public interface ITemperatureZoneSetpointApi
    {
        void PutHeatSetpoint(string accessToken, string zoneId, TemperatureZoneHeatSetpointRequest request, Action<DataResponse<IRestResponse>> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> PutHeatSetpointAsync(string accessToken, string zoneId, TemperatureZoneHeatSetpointRequest request);
        void PutCoolSetpoint(string accessToken, string zoneId, TemperatureZoneCoolSetpointRequest request, Action<DataResponse<IRestResponse>> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> PutCoolSetpointAsync(string accessToken, string zoneId, TemperatureZoneCoolSetpointRequest request);
        /// <summary>
        /// PutSingleSetpoint takes its own TemperatureZoneSingleSetpointRequest; a heat or cool
        /// request type cannot be passed to it.
        /// </summary>
        void PutSingleSetpoint(string accessToken, string zoneId, TemperatureZoneSingleSetpointRequest request, Action<DataResponse<IRestResponse>> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> PutSingleSetpointAsync(string accessToken, string zoneId, TemperatureZoneSingleSetpointRequest request);
    }
}
