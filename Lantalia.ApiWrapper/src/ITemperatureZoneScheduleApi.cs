/*
 * Declares reading and writing a temperature zone's schedule and listing its upcoming
 * switchpoints, all addressed by zoneId, each in a callback form and a Task form returning
 * IRestResponse.
 */
using RestSharp.Shim;
using System;
using System.Threading.Tasks;
using RenleTec.WebApi.Models.EMEA.TemperatureZone.Requests;

namespace Lantalia.ApiWrapper
{
    public interface ITemperatureZoneScheduleApi
    {
        void GetSchedule(string accessToken, string zoneId, Action<DataResponse<IRestResponse>> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> GetScheduleAsync(string accessToken, string zoneId);
        void PutSchedule(string accessToken, string zoneId, TemperatureZoneScheduleRequest request, Action<DataResponse<IRestResponse>> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> PutScheduleAsync(string accessToken, string zoneId, TemperatureZoneScheduleRequest request);
        /// <summary>
        /// count is a plain int with no declared bound; in the callback form it sits before the
        /// optional callbacks, so it must always be given.
        /// </summary>
        void GetUpcommingSwitchpoints(string accessToken, string zoneId, int count, Action<DataResponse<IRestResponse>> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> GetUpcommingSwitchpointsAsync(string accessToken, string zoneId, int count);
    }
}
