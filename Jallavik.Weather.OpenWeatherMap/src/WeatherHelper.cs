/*
 * Sends prepared REST requests to the base URL in Constants.WEATHERURL, creating a new client from
 * the shared ClientFactory on every call.
 */
using Newtonsoft.Json;
using RestSharp.Shim;
using System;
using System.Threading.Tasks;

namespace Jallavik.Weather.OpenWeatherMap
{
    public class WeatherHelper
    {
        private RestSharpWeatherSingletonBase _restSharpWeatherSingletonBase;

        public WeatherHelper(RestSharpWeatherSingletonBase restSharpWeatherSingletonBase)
        {
            _restSharpWeatherSingletonBase = restSharpWeatherSingletonBase;
        }

        /// <summary>
        /// In this callback form, the result goes to success or error instead of being returned.
        /// </summary>
        public void ExecuteAsync(IRestRequest restRequest, Action<IRestResponse> success, Action<Exception> error)  
        {            
            var client = _restSharpWeatherSingletonBase.ClientFactory.Create(Constants.WEATHERURL);
            client.ExecuteAsync(restRequest, success, error);
        }

        /// <summary>
        /// This awaited form is the one WeatherForcastApi uses; the caller must still check the
        /// status of the returned response.
        /// </summary>
        public async Task<IRestResponse> ExecuteTaskAsync(IRestRequest restRequest)
        {
            var client = _restSharpWeatherSingletonBase.ClientFactory.Create(Constants.WEATHERURL);
            return await client.ExecuteTaskAsync(restRequest);
        }
    }
}
