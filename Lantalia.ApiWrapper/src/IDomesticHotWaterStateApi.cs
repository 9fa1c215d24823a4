/*
 * Declares changing the state of one domestic hot water id through a DomesticHotWaterStateRequest,
 * either with callbacks or as a task returning the raw response.
 */
using System;
using System.Threading.Tasks;
using RestSharp.Shim;
using RenleTec.WebApi.Models.EMEA.DomesticHotWater.Requests;

namespace Lantalia.ApiWrapper
{
    public interface IDomesticHotWaterStateApi
    {

        void PutState(string accessToken, string dhwId, DomesticHotWaterStateRequest request, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
        Task<IRestResponse> PutStateAsync(string accessToken, string dhwId, DomesticHotWaterStateRequest request);
    }
}
