/*
 * Declares reading a fan by deviceId in four forms: callback or Task, each with or without an
 * allData flag. In the callback forms, failures go to the ex action as DataResponse<Exception>.
 */
using System;
using System.Threading.Tasks;
using RestSharp.Shim;
using RenleTec.WebApi.Models.Responses;

namespace Lantalia.ApiWrapper.Na
{
  public interface IFanApi
  {
    void GetFan(string accessToken, int deviceId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
    void GetFan(string accessToken, int deviceId, bool allData, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
    Task<IRestResponse> GetFanAsync(string accessToken, int deviceId);
    Task<IRestResponse> GetFanAsync(string accessToken, int deviceId, bool allData);
  }
}
