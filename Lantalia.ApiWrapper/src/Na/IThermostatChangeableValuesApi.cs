/*
 * Declares thermostat writes for the mode, the cool setpoint, the heat setpoint or a full set of
 * changeable values, plus a read of those values. Every write takes a changeTag string along with
 * deviceId and the new value, while the read takes no changeTag. Each method has a callback form
 * with success and ex actions and a Task form that returns IRestResponse.
 */
using System;
using System.Threading.Tasks;
using RestSharp.Shim;
using RenleTec.WebApi.Models.Requests;
using RenleTec.WebApi.Models.Responses;

namespace Lantalia.ApiWrapper.Na
{
  public interface IThermostatChangeableValuesApi
  {
    void PutMode(string accessToken, int deviceId, ThermostatMode mode, string changeTag, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
    Task<IRestResponse> PutModeAsync(string accessToken, int deviceId, ThermostatMode mode, string changeTag);

    /// <summary>
    /// The cool and heat writes share the Setpoint type and differ only in which method is called.
    /// </summary>
    void PutCoolSetpoint(string accessToken, int deviceId, Setpoint coolSetpoint, string changeTag, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
    Task<IRestResponse> PutCoolSetpointAsync(string accessToken, int deviceId, Setpoint coolSetpoint, string changeTag);

    void PutHeatSetpoint(string accessToken, int deviceId, Setpoint heatSetpoint, string changeTag, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
    Task<IRestResponse> PutHeatSetpointAsync(string accessToken, int deviceId, Setpoint heatSetpoint, string changeTag);

    /// <summary>
    /// Sends several values in one ThermostatChangeableValuesRequest, where each of the three
    /// methods above sends a single value.
    /// </summary>
    void PutChangeableValues(string accessToken, int deviceId, ThermostatChangeableValuesRequest thermostatChangeableValues, string changeTag, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
    Task<IRestResponse> PutChangeableValuesAsync(string accessToken, int deviceId, ThermostatChangeableValuesRequest thermostatChangeableValues, string changeTag);

    void GetChangeableValues(string accessToken, int deviceId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
    Task<IRestResponse> GetChangeableValuesAsync(string accessToken, int deviceId);
  }
}
