/*
 * Fetches current weather and a daily forecast for a location through the weather API. Each call
 * runs inside the inherited Reauthenticator, which gets the request's refresh and access tokens
 * and a delegate that makes the API call with a supplied token. On HTTP 200 the JSON body is
 * deserialized into the API's weather models and mapped into app response types, with decimal
 * values rounded to whole numbers half away from zero. Other statuses become an error code through
 * Helpers.GetBasicErrorCodes, and any exception becomes ErrorCode.Unexpected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Honeywell.DataServices.Common.Facades.Models;
using Newtonsoft.Json;
using Lantalia.ApiWrapper;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.RequestResponses.App;
using Weather = WebApi.Models.EMEA.Weather;
using Melralix.Status.Facade.Interfaces;

namespace Lantalia.DataServices.Facades.Lantalia.AppFacade
{
  public class WeatherForecastFacade : ReAutheticationFacade, IWeatherForecastFacade
  {
    private readonly IWeatherApi _weatherApi;

    public WeatherForecastFacade(IWeatherApi weatherApi, IAuthorisationFacade authorisationFacade,IMelralixStatusFacade melralixStatusFacade)
      : base(authorisationFacade, melralixStatusFacade)
    {
      _weatherApi = weatherApi;
    }

    public async System.Threading.Tasks.Task<ResponseData<WeatherTodayResponse>> GetWeatherAsync(WeatherForecastRequest request)
    {
      var responseData = new ResponseData<WeatherTodayResponse>();

      try
      {
        // The lambda takes its token as a parameter instead of reading request.AccessToken, so
        // Reauthenticator decides which token each call it makes uses.
        var result = await Reauthenticator(async accessToken =>
        {
          return await _weatherApi.GetCurrentweatherAsync(accessToken, request.LocationId, request.Language);

        }, request.RefreshToken, request.AccessToken);

        if (result.Response.StatusCode == 200)
        {
          // A malformed body or a JSON "null" (which yields a null weather object) throws during
          // deserialization or mapping, and the catch returns ErrorCode.Unexpected.
          var weather = JsonConvert.DeserializeObject<Weather.CurrentWeather>(result.Response.Content);

          responseData.Status = ResponseStatus.Success;
          // With MidpointRounding.AwayFromZero, a temperature of 21.5 becomes 22 and -0.5 becomes
          // -1. The Icon integer is cast straight to WeatherType with no range check.
          responseData.Content = new WeatherTodayResponse
          {
            Description = weather.Phrase,
            Humidity = Math.Round(decimal.ToDouble(weather.Humidity), MidpointRounding.AwayFromZero),
            Temperature = Math.Round(decimal.ToDouble(weather.Temperature), MidpointRounding.AwayFromZero),
            Icon = (WeatherType)weather.Icon
          };

          return responseData;
        }

        // Any status other than 200 reaches this line, including other 2xx codes. The body is
        // passed along with the status so the helper can use both.
        var code = Helpers.GetBasicErrorCodes(result.Response.StatusCode, result.Response.Content);

        return ReturnErrorResponseData(responseData, code);
      }
      catch
      {
        // The bare catch also covers a null result.Response, because dereferencing its StatusCode
        // above throws inside the try.
        return ReturnErrorResponseData(responseData, ErrorCode.Unexpected);
      }
    }

    public async System.Threading.Tasks.Task<ResponseData<ForecastResponse>> GetForecastAsync(WeatherForecastRequest request)
    {
      var responseData = new ResponseData<ForecastResponse>();

      try
      {

        var result = await Reauthenticator(async accessToken =>
        {
          return await _weatherApi.GetDailyforecastByLocationIdAndDaysAndLanguageAsync(accessToken, request.LocationId, request.NumberOfDays, request.Language);

        }, request.RefreshToken, request.AccessToken);

        if (result.Response.StatusCode == 200)
        {
          // An empty JSON array gives an empty Forecasts list. A JSON "null" gives a null list,
          // and the Select then throws, which ends in the Unexpected catch.
          var weatherList = JsonConvert.DeserializeObject<List<Weather.WeatherForecast>>(result.Response.Content);
          // Each API forecast maps one-to-one, in order, to a Forecast. High and Low round like
          // the current weather does, so 12.49 becomes 12 and 12.5 becomes 13, and Date is copied
          // unchanged.
          var weather = weatherList.Select(x => new Forecast
          {
            TemperatureMax = Math.Round(decimal.ToDouble(x.High), MidpointRounding.AwayFromZero),
            TemperatureMin = Math.Round(decimal.ToDouble(x.Low), MidpointRounding.AwayFromZero),
            Icon = (WeatherType)x.Icon,
            Date = x.Date
          }).ToList();

          responseData.Status = ResponseStatus.Success;
          responseData.Content = new ForecastResponse
          {
            Forecasts = weather
          };

          return responseData;
        }

        var code = Helpers.GetBasicErrorCodes(result.Response.StatusCode, result.Response.Content);

        return ReturnErrorResponseData(responseData, code);
      }
      catch
      {
        return ReturnErrorResponseData(responseData, ErrorCode.Unexpected);
      }
    }
  }
}
