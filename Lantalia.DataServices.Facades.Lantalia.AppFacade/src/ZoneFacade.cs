/*
 * Sends setpoint changes for a temperature zone (heat and cool, heat only, or cool only) and state
 * changes for domestic hot water. Each public method first builds the API request body from
 * SetTempRequest, converting status and mode values through Helpers. It then runs the PUT inside
 * the inherited Reauthenticator with the request's tokens. When Reauthenticator reports
 * Reauthenticated, the new tokens are written onto responseData before the status is checked, so
 * the same object that the error path receives carries them. Only HTTP 201 counts as success.
 * Other statuses go through ReturnErrorWithHttpStatusCode, and exceptions go to
 * ReturnErrorResponseDataAsync as Unexpected, with the exception attached.
 */
using System;
using System.Threading.Tasks;
using Lantalia.ApiWrapper;

using Honeywell.DataServices.Common.Facades.Models;

using RenleTec.WebApi.Models.EMEA.TemperatureZone.Requests;
using RenleTec.WebApi.Models.EMEA.DomesticHotWater.Requests;


using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models;
using Melralix.Status.Facade.Interfaces;

namespace Lantalia.DataServices.Facades.Lantalia.AppFacade
{
  public class ZoneFacade : ReAutheticationFacade, IZoneFacade
  {
    /// <summary>
    /// Setpoint API shared by the three zone methods; PUTs the single (heat and cool), heat-only or
    /// cool-only setpoint.
    /// </summary>
    private readonly ITemperatureZoneSetpointApi _thermostatChangeableValuesApi;

    /// <summary>
    /// Hot water state API, used only by SetHotWater.
    /// </summary>
    private readonly IDomesticHotWaterStateApi _domesticHotWaterStateApi;

    public ZoneFacade(ITemperatureZoneSetpointApi thermostatChangeableValuesApi,IDomesticHotWaterStateApi domesticHotWaterStateApi, IAuthorisationFacade authorisationFacade, IMelralixStatusFacade melralixStatusFacade)
      : base(authorisationFacade, melralixStatusFacade)
    {
      _thermostatChangeableValuesApi = thermostatChangeableValuesApi;
      _domesticHotWaterStateApi = domesticHotWaterStateApi;
    }

    public async Task<ResponseBase> SetHeatAndCoolZoneTemp(SetTempRequest request)
    {
      // Declared outside the try so the fall-through error mapping below can read the response.
      RestSharp.Shim.IRestResponse result = null;
      var responseData = new ResponseBase();

      // The body is built before the try, so an exception from the Helpers conversion is not
      // caught here and propagates to the caller.
      var setPointTemperatures = new TemperatureZoneSingleSetpointRequest
      {
        HeatSetpointValue = request.TargetHeatTemperature,
        CoolSetpointValue = request.TargetCoolTemperature,
        SetpointMode = Helpers.ConvertLantaliaSetPointModeToZoneSetPointMode(request.Status),
        TimeUntil = request.NextTime
      };

      try
      {


        // The body built above is reused for whatever calls Reauthenticator makes with the token
        // it supplies.
        var reAuthenticationResult = await Reauthenticator(async accessToken =>
        {
          return await _thermostatChangeableValuesApi.PutSingleSetpointAsync(accessToken, request.ZoneId, setPointTemperatures);

        }, request.RefreshToken, request.AccessToken);

        result = reAuthenticationResult.Response;

        // This runs before the status check, so refreshed tokens are set whether the PUT then
        // succeeds or fails.
        if (reAuthenticationResult.Result == ReauthenticationResult.Reauthenticated)
        {
          responseData.ReauthenticatedResponseBuilder(reAuthenticationResult.AccessToken, reAuthenticationResult.RefreshToken);
        }

        // Only 201 succeeds. A 200 or 204 falls through and, through the default case, maps to
        // LantaliaServerUnexpected.
        if (result.StatusCode == 201)
        {
          responseData.Status = ResponseStatus.Success;
          return responseData;
        }
      }
      catch (Exception e)
      {
        // The exception is passed on here, unlike the status-code path, which passes none.
        return await ReturnErrorResponseDataAsync(responseData, ErrorCode.Unexpected, e);
      }

      // This line is reached only when the try finished without throwing and the status was not
      // 201, so result is non-null here.
      return await ReturnErrorWithHttpStatusCode(result, responseData);


    }

    /// <summary>
    /// Follows the same flow as SetHeatAndCoolZoneTemp but sends only the heat setpoint;
    /// request.TargetCoolTemperature is ignored.
    /// </summary>
    public async Task<ResponseBase> SetHeatZoneTemp(SetTempRequest request)
    {
      RestSharp.Shim.IRestResponse result = null;
      var responseData = new ResponseBase();

      var heatSetPoint = new TemperatureZoneHeatSetpointRequest
      {
        HeatSetpointValue = request.TargetHeatTemperature,
        SetpointMode = Helpers.ConvertLantaliaSetPointModeToZoneSetPointMode(request.Status),
        TimeUntil = request.NextTime
      };

      try
      {

        var reAuthenticationResult = await Reauthenticator(async accessToken =>
        {
          return await _thermostatChangeableValuesApi.PutHeatSetpointAsync(accessToken, request.ZoneId, heatSetPoint);

        }, request.RefreshToken, request.AccessToken);

        result = reAuthenticationResult.Response;

        if (reAuthenticationResult.Result == ReauthenticationResult.Reauthenticated)
        {
          responseData.ReauthenticatedResponseBuilder(reAuthenticationResult.AccessToken, reAuthenticationResult.RefreshToken);
        }

        if (result.StatusCode == 201)
        {
          responseData.Status = ResponseStatus.Success;
          return responseData;
        }
      }
      catch (Exception e)
      {
        return await ReturnErrorResponseDataAsync(responseData, ErrorCode.Unexpected, e);
      }

      return await ReturnErrorWithHttpStatusCode(result, responseData);


    }

    /// <summary>
    /// Follows the same flow but sends only the cool setpoint; request.TargetHeatTemperature is
    /// ignored.
    /// </summary>
    public async Task<ResponseBase> SetCoolZoneTemp(SetTempRequest request)
    {
     
      RestSharp.Shim.IRestResponse result = null;
      var responseData = new ResponseBase();

      var coolSetPoint = new TemperatureZoneCoolSetpointRequest
      {
        CoolSetpointValue = request.TargetCoolTemperature,
        SetpointMode = Helpers.ConvertLantaliaSetPointModeToZoneSetPointMode(request.Status),
        TimeUntil = request.NextTime
      };

      try
      {

        var reAuthenticationResult = await Reauthenticator(async accessToken =>
        {
          return await _thermostatChangeableValuesApi.PutCoolSetpointAsync(accessToken, request.ZoneId, coolSetPoint);

        }, request.RefreshToken, request.AccessToken);

        result = reAuthenticationResult.Response;

        if (reAuthenticationResult.Result == ReauthenticationResult.Reauthenticated)
        {
          responseData.ReauthenticatedResponseBuilder(reAuthenticationResult.AccessToken, reAuthenticationResult.RefreshToken);
        }

        if (result.StatusCode == 201)
        {
          responseData.Status = ResponseStatus.Success;
          return responseData;
        }
      }
      catch (Exception e)
      {
        return await ReturnErrorResponseDataAsync(responseData, ErrorCode.Unexpected, e);
      }

      return await ReturnErrorWithHttpStatusCode(result, responseData);


    }

    /// <summary>
    /// Uses request.ZoneId as the hot water target and ignores both temperature fields. Status
    /// becomes the DHW Mode and ThermostatMode becomes the DHW State, each through its own Helpers
    /// converter.
    /// </summary>
    public async Task<ResponseBase> SetHotWater(SetTempRequest request)
    {
    
      // Built before the try, so a conversion exception escapes this method rather than becoming
      // Unexpected.
      var thermostatChangeableValues = new DomesticHotWaterStateRequest
      {
        Mode = Helpers.ConvertSetPointStatusToLantaliaDhwSetPointMode(request.Status),
        State = Helpers.ConvertThermostatModeToLantaliaDhwSetPointMode(request.ThermostatMode),
        UntilTime = request.NextTime
      };

      RestSharp.Shim.IRestResponse result = null;
      var responseData = new ResponseBase();

      try
      {
        var reAuthenticationResult = await Reauthenticator(async accessToken =>
        {
          return await _domesticHotWaterStateApi.PutStateAsync(accessToken, request.ZoneId, thermostatChangeableValues);

        }, request.RefreshToken, request.AccessToken);

        result = reAuthenticationResult.Response;

        if (reAuthenticationResult.Result == ReauthenticationResult.Reauthenticated)
        {
          responseData.ReauthenticatedResponseBuilder(reAuthenticationResult.AccessToken, reAuthenticationResult.RefreshToken);
        }

        if (result.StatusCode == 201)
        {
          responseData.Status = ResponseStatus.Success;
          return responseData;
        }
      }
      catch (Exception e)
      {
        return await ReturnErrorResponseDataAsync(responseData, ErrorCode.Unexpected, e);
      }

      return await ReturnErrorWithHttpStatusCode(result, responseData);
    }

    /// <summary>
    /// Maps a non-success HTTP status to an app error code; statuses not listed fall to
    /// LantaliaServerUnexpected.
    /// </summary>
    private async Task<ResponseBase> ReturnErrorWithHttpStatusCode(RestSharp.Shim.IRestResponse result, ResponseBase responseData)
    {
      ErrorCode errorCode;

      // For example, 400 maps to UsernameAndPasswordIncorrect, 500 maps to the generic Unexpected
      // rather than a LantaliaServer code, and 403 or 404 takes the default.
      switch (result.StatusCode)
      {
        case 503:
          errorCode = ErrorCode.LantaliaServerServiceUnavailable;
          break;
        case 408:
          errorCode = ErrorCode.LantaliaServerRequestTimeout;
          break;
        case 401:
          errorCode = ErrorCode.LantaliaServerUnauthorized;
          break;
        case 400:
          errorCode = ErrorCode.UsernameAndPasswordIncorrect;
          break;
        case 500:
          errorCode = ErrorCode.Unexpected;
          break;
        default:
          errorCode = ErrorCode.LantaliaServerUnexpected;
          break;

      }

      // No exception is available on this path, so only the code is passed.
      return await ReturnErrorResponseDataAsync(responseData, errorCode);
    }
  }
}
