using System.Collections.Generic;
using System.Threading.Tasks;
using RestSharp.Shim;
using ExternalConfigurations;

namespace Lantalia.ApiWrapper
{
    /// <summary>
    /// Weather calls for a location. Each operation comes as a callback method and a matching Async
    /// method that build the same request, so a change to a path or header must be made in both.
    /// </summary>
    public class WeatherApi
        : IWeatherApi
    {
        public WeatherApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper)
        {
            _restSharpSingletonBase = restSharpSingletonBase;
            _helper = helper;
        }

        RestSharpSingletonBase _restSharpSingletonBase;
        private readonly Helper _helper;

        /// <summary>
        /// Get a daily weather forecast for the given number of days
        /// </summary>
        public void GetDailyforecastByLocationIdAndDays(string accessToken, int locationId, int days, System.Action<DataResponse<IRestResponse>> success, System.Action<DataResponse<System.Exception>> ex)
        {   
            // create path and map variables
            var request = _restSharpSingletonBase.Factory.Create($"api/weather/dailyforecast?locationId={locationId}&days={days}", Method.GET);
            // The same date format string is set on every request in these API classes. Keep it
            // identical across them so dates are written in one format.
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
           
            // header and form params
            request.AddHeader(new KeyValuePair<string, string>("Authorization", string.Concat("bearer ", accessToken)));
            // The service expects both headers on every call: the user's token under the "bearer"
            // scheme, and the application id from shared configuration.
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            

            // Returns right away. The outcome arrives only through success or ex.
            _helper.ExecuteAsync(request, success, ex);
            
        }

        /// <summary>
        /// Get a daily weather forecast for the given number of days
        /// </summary>
        public async Task<IRestResponse> GetDailyforecastByLocationIdAndDaysAsync(string accessToken, int locationId, int days)
        {   
            // create path and map variables
            var request = _restSharpSingletonBase.Factory.Create($"api/weather/dailyforecast?locationId={locationId}&days={days}", Method.GET);
            // Keep this request the same as in the callback version above, apart from how it is
            // executed.
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
           
            // header and form params
            request.AddHeader(new KeyValuePair<string, string>("Authorization", string.Concat("bearer ", accessToken)));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            

            // Returns the raw response, and the caller has to check its status.
            return await _helper.ExecuteTaskAsync(request);
            
        }

        /// <summary>
        /// Get a daily weather forecast for the given number of days and language
        /// </summary>
        public void GetDailyforecastByLocationIdAndDaysAndLanguage(string accessToken, int locationId, int days, string language, System.Action<DataResponse<IRestResponse>> success, System.Action<DataResponse<System.Exception>> ex)
        {   
            // create path and map variables
            var request = _restSharpSingletonBase.Factory.Create($"api/weather/dailyforecast?locationId={locationId}&days={days}&language={language}", Method.GET);
            // This differs from the days-only overload only by the language query value. The value
            // is placed into the URL as given.
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
           
            // header and form params
            request.AddHeader(new KeyValuePair<string, string>("Authorization", string.Concat("bearer ", accessToken)));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            

            _helper.ExecuteAsync(request, success, ex);
            
        }

        /// <summary>
        /// Get a daily weather forecast for the given number of days and language
        /// </summary>
        public async Task<IRestResponse> GetDailyforecastByLocationIdAndDaysAndLanguageAsync(string accessToken, int locationId, int days, string language)
        {   
            // create path and map variables
            var request = _restSharpSingletonBase.Factory.Create($"api/weather/dailyforecast?locationId={locationId}&days={days}&language={language}", Method.GET);
            // Same path and query as the callback overload above. Keep the two in step.
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
           
            // header and form params
            request.AddHeader(new KeyValuePair<string, string>("Authorization", string.Concat("bearer ", accessToken)));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            

            return await _helper.ExecuteTaskAsync(request);
            
        }

        /// <summary>
        /// Get the current weather
        /// </summary>
        public void GetCurrentweather(string accessToken, int locationId, string language, System.Action<DataResponse<IRestResponse>> success, System.Action<DataResponse<System.Exception>> ex)
        {   
            // create path and map variables
            var request = _restSharpSingletonBase.Factory.Create($"api/weather/currentweather?locationId={locationId}&language={language}", Method.GET);
            // This call takes a location and a language but no day count.
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
           
            // header and form params
            request.AddHeader(new KeyValuePair<string, string>("Authorization", string.Concat("bearer ", accessToken)));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            

            _helper.ExecuteAsync(request, success, ex);
            
        }

        /// <summary>
        /// Get the current weather
        /// </summary>
        public async Task<IRestResponse> GetCurrentweatherAsync(string accessToken, int locationId, string language)
        {   
            // create path and map variables
            var request = _restSharpSingletonBase.Factory.Create($"api/weather/currentweather?locationId={locationId}&language={language}", Method.GET);
            // Mirrors GetCurrentweather. Only the way the request is executed differs.
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
           
            // header and form params
            request.AddHeader(new KeyValuePair<string, string>("Authorization", string.Concat("bearer ", accessToken)));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            

            return await _helper.ExecuteTaskAsync(request);
            
        }
    }
}
