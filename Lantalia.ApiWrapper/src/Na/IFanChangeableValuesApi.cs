/*
 * Declares reading and replacing a fan's changeable values by deviceId, each as a callback pair or
 * as a Task that returns IRestResponse.
 */
using System;
using System.Threading.Tasks;
using RestSharp.Shim;
using RenleTec.WebApi.Models.Responses;

namespace Lantalia.ApiWrapper.Na
{
  public interface IFanChangeableValuesApi
  {
    /// <summary>
    /// Sends a whole FanChangeableValues object rather than single fields.
    /// </summary>
    void PutChangeableValues(string accessToken, int deviceId, FanChangeableValues newValues, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
    Task<IRestResponse> PutChangeableValuesAsync(string accessToken, int deviceId, FanChangeableValues newValues);

    void GetChangeableValues(string accessToken, int deviceId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
    Task<IRestResponse> GetChangeableValuesAsync(string accessToken, int deviceId);
  }
}
