/*
 * Declares reading and replacing a domestic hot water schedule and reading its upcoming
 * switchpoints, each as a callback pair and as a task returning the raw REST response.
 */
using System;
using System.Threading.Tasks;
using RestSharp.Shim;
using RenleTec.WebApi.Models.EMEA.DomesticHotWater.Requests;

namespace Lantalia.ApiWrapper
{
    public interface IDomesticHotWaterScheduleApi
    {
        void GetSchedule(string accessToken, string dhwId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
        Task<IRestResponse> GetScheduleAsync(string accessToken, string dhwId);
        void PutSchedule(string accessToken, string dhwId, DomesticHotWaterScheduleRequest request, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
        Task<IRestResponse> PutScheduleAsync(string accessToken, string dhwId, DomesticHotWaterScheduleRequest request);

        /// <summary>
        /// The count argument sets how many upcoming switchpoints are requested for the given hot
        /// water id.
        /// </summary>
        void GetUpcommingSwitchpoints(string accessToken, string dhwId, int count, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
        Task<IRestResponse> GetUpcommingSwitchpointsAsync(string accessToken, string dhwId, int count);
    }
}
