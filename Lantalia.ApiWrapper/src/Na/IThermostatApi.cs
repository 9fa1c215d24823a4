/*
 * Declares reading a thermostat by deviceId in four forms: callback or Task, with or without an
 * allData flag, matching the fan reads.
 */
using System;
using System.Threading.Tasks;
using RestSharp.Shim;
using RenleTec.WebApi.Models.Responses;

namespace Lantalia.ApiWrapper.Na
{
  public interface IThermostatApi
  {
    void GetThermostat(string accessToken, int deviceId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
    void GetThermostat(string accessToken, int deviceId, bool allData,Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
    Task<IRestResponse> GetThermostatAsync(string accessToken, int deviceId);
    Task<IRestResponse> GetThermostatAsync(string accessToken, int deviceId, bool allData);
  }
}
