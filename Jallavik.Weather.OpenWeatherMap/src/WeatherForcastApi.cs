/*
 * Fetches current conditions, a five-day forecast or a location lookup from OpenWeatherMap and
 * maps the JSON into the client's Forecast and Location models. Each public async method calls a
 * private helper. The helper fills a path template from Constants, sends it through WeatherHelper,
 * and returns the response only on status 200, otherwise throwing. The public method then
 * deserializes response.Content with Json.NET and copies selected fields, rounding numbers and
 * converting Unix timestamps. Both injected dependencies are kept for the object's lifetime and
 * used on every call.
 */
using Newtonsoft.Json;
using RestSharp.Shim;
using static Jallavik.Weather.Models.Weather;
using Jallavik.Weather.OpenWeatherMap.Models.OpenWeatherData.ForecastCurrent;
using Jallavik.Weather.Requests;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;

namespace Jallavik.Weather.OpenWeatherMap
{
    public class WeatherForcastApi : IWeatherForcastApi
    {
        /// <summary>
        /// Supplies Factory, which creates the request objects; the client that sends them comes
        /// from WeatherHelper.
        /// </summary>
        private RestSharpWeatherSingletonBase _restSharpWeatherSingletonBase;
        private WeatherHelper _helper;

        public WeatherForcastApi(RestSharpWeatherSingletonBase restSharpWeatherSingletonBase, WeatherHelper helper)
        {
            _restSharpWeatherSingletonBase = restSharpWeatherSingletonBase;
            _helper = helper;
        }

        /// <summary>
        /// Get a Forecast object for today from the API
        /// </summary>
        /// <param name="forcastRequest"></param>
        /// <returns></returns>
        public async Task<Forecast> GetForecastTodayAsync(ForcastRequest forcastRequest)
        {
            // LanguageCode must not be null, because Equals is called on it. The remapped code is
            // written back into forcastRequest, so both the request URL and GetWindDirection below
            // see the changed value.
            if (forcastRequest.LanguageCode.Equals("es"))
            {
                forcastRequest.LanguageCode = "sp";
            }

            if (forcastRequest.LanguageCode.Equals("cs"))
            {
                forcastRequest.LanguageCode = "cz";
            }

            // Make async request using RestSharp
            var response = await GetForecastToday(forcastRequest);

            // Map JSON data to Client Model
            var rawForecast = JsonConvert.DeserializeObject<RootObject>(response.Content);

            // dt counts seconds since the Unix epoch, and the resulting DateTime has kind
            // Unspecified. weather must hold at least one entry. Math.Round on a double rounds
            // halves to even, so 21.5 gives 22 and 22.5 also gives 22.
            var forecast = new Forecast
            {
                Date = (new DateTime(1970, 1, 1, 0, 0, 0, 0)).AddSeconds(rawForecast.dt),
                Description = rawForecast.weather[0].description,
                Temperature = Math.Round(rawForecast.main.temp),
                Icon = UnitConvertor.GetIcon(rawForecast.weather[0].id, rawForecast.weather[0].icon),
                WindSpeedUnit = "m/s",
                WindSpeed = Math.Round(rawForecast.wind.speed),
                WindDirection = UnitConvertor.GetWindDirection(rawForecast.wind.deg, forcastRequest.LanguageCode),
                Humidity = rawForecast.main.humidity
            };

            // rain is null when the response has no rain block, and ChanceOfRain is then set to 0.
            // Otherwise ChanceOfRain gets the rounded rain._1h value, so 0.4 gives 0.
            if (rawForecast.rain != null)
            {
                forecast.ChanceOfRain = Math.Round(rawForecast.rain._1h);
            }
            else
            {
                forecast.ChanceOfRain = 0;
            }


            // Return mapped data
            return forecast;
        }

        /// <summary>
        /// Get a List of Forecast Objects for the next 5 days from the API
        /// </summary>
        /// <param name="forcastRequest"></param>
        /// <returns></returns>
        public async Task<List<Forecast>> GetForecast5DaysAsync(ForcastRequest forcastRequest)
        {
            // Make async request using RestSharp
            var response = await GetForecast5Days(forcastRequest);

            // Map JSON data to Client Model
            var rawForecast = JsonConvert.DeserializeObject<Models.OpenWeatherData.Forcast5Day.RootObject>(response.Content);

            // Each list entry becomes a Forecast with only its date, rounded max and min
            // temperatures and icon set. The entries are sorted by date and the first five are
            // kept, so a shorter list yields fewer items. Unlike GetForecastTodayAsync, this
            // method sends LanguageCode without remapping it.
            var forecast5Days = rawForecast.list.Select(x => new Forecast
            {
                Date = (new DateTime(1970, 1, 1, 0, 0, 0, 0)).AddSeconds(x.dt),
                TemperatureMax = Math.Round(x.temp.max, 0),
                TemperatureMin = Math.Round(x.temp.min, 0),
                Icon = UnitConvertor.GetIcon(x.weather[0].id, x.weather[0].icon),
            }).OrderBy(x => x.Date).Take(5).ToList();
            
            // Return mapped data
            return forecast5Days;
        }

        /// <summary>
        /// Get a Location object from the Location API
        /// </summary>
        /// <param name="locationRequest"></param>
        /// <returns></returns>
        public async Task<Location> GetLocationsAsync(LocationRequest locationRequest)
        {
            // Make async request using RestSharp
            var response = await GetLocations(locationRequest);

            // Map JSON data to Client Model
            var rawLocations = JsonConvert.DeserializeObject<Models.OpenWeatherData.Location.RootObject>(response.Content);

            // The numeric id is stored in Id as a string. name must not be null, and ToUpper uses
            // the current culture, so "paris" becomes "PARIS".
            var location = new Location
            {
                Id = rawLocations.id.ToString(),
                Name = rawLocations.name.ToUpper()
            };

            return location;
        }

        #region Helper Methods

        /// <summary>
        /// Gets the raw response from the weather forecast API for current conditions
        /// </summary>
        /// <param name="forcastRequest"></param>
        private async Task<IRestResponse> GetForecastToday(ForcastRequest forcastRequest)
        {
            // The template path is relative; WeatherHelper's client resolves it against
            // Constants.WEATHERURL.
            var request = _restSharpWeatherSingletonBase.Factory.Create(Constants.CURRENT_CONDITIONS, Method.GET);
            request.AddUrlSegment("APPID", Constants.API_KEY);
            request.AddUrlSegment("format", Convert.ToString(Constants.RESPONSE_FORMAT));
            // Units are written here as the literal "metric", while GetLocations reads
            // Constants.UNITS, which holds the same value.
            request.AddUrlSegment("units", "metric");
            // The string form of Location fills {locationKey}, which the CURRENT_CONDITIONS
            // template sends as the id query parameter.
            request.AddUrlSegment("locationKey", Convert.ToString(forcastRequest.Location.ToString()));
            request.AddUrlSegment("languageCode", forcastRequest.LanguageCode);
             
            try
            {
                var response = await _helper.ExecuteTaskAsync(request);
                // Only status 200 is accepted. Any other status, and any exception from the call,
                // propagates to GetForecastTodayAsync, so deserialization never sees a failed
                // response.
                if (response.StatusCode == 200)
                {
                    Debug.WriteLine("Rest Request Succeeded in Weather Forecast API");
                    return response;
                }
                else
                {
                    Debug.WriteLine("Rest Request Failed in Weather Forecast API");
                    throw new Exception("Wrong status code received");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Gets the raw response from the weather forecast API for the next 5 days weather forecast
        /// </summary>
        /// <param name="forcastRequest"></param>
        private async Task<IRestResponse> GetForecast5Days(ForcastRequest forcastRequest)
        {
            // Follows the same steps as GetForecastToday but uses the FORCAST_5_DAY template,
            // which calls forecast/daily with the same id, units and lang parameters.
            var request = _restSharpWeatherSingletonBase.Factory.Create(Constants.FORCAST_5_DAY, Method.GET);
            request.AddUrlSegment("APPID", Constants.API_KEY);
            request.AddUrlSegment("format", Convert.ToString(Constants.RESPONSE_FORMAT));
            request.AddUrlSegment("units", "metric");
            request.AddUrlSegment("locationKey", Convert.ToString(forcastRequest.Location.ToString()));
            request.AddUrlSegment("languageCode", forcastRequest.LanguageCode);

            try
            {
                var response = await _helper.ExecuteTaskAsync(request);
                // Same rule: any status other than 200 throws before GetForecast5DaysAsync
                // deserializes the response.
                if (response.StatusCode == 200)
                {
                    Debug.WriteLine("Rest Request Succeeded in Weather Forecast API");
                    return response;
                }
                else
                {
                    Debug.WriteLine("Rest Request Failed in Weather Forecast API");
                    throw new Exception("Wrong status code received");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Gets the raw JSON response from the weather location API
        /// </summary>
        /// <param name="locationRequest"></param>
        private async Task<IRestResponse> GetLocations(LocationRequest locationRequest)
        {
            var request = _restSharpWeatherSingletonBase.Factory.Create(Constants.LOCATION_SEARCH, Method.GET);
            request.AddUrlSegment("APPID", Constants.API_KEY);
            request.AddUrlSegment("format", Convert.ToString(Constants.RESPONSE_FORMAT));
            request.AddUrlSegment("units", Constants.UNITS);
            // Query is trimmed of surrounding whitespace before it fills {locationName}; a null
            // Query throws here.
            request.AddUrlSegment("locationName", Convert.ToString(locationRequest.Query.Trim()));
            request.AddUrlSegment("languageCode", locationRequest.LanguageCode);

            try
            {
                var response = await _helper.ExecuteTaskAsync(request);
                // A status other than 200 throws, so GetLocationsAsync only parses successful
                // lookups.
                if (response.StatusCode == 200)
                {
                    Debug.WriteLine("Rest Request Succeeded in Weather Location API");
                    return response;
                }
                else
                {
                    Debug.WriteLine("Rest Request Failed in Weather Location API");
                    throw new Exception("Wrong status code received");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

    }
}
