/*
 * Declares daily forecast and current weather lookups by location, each as a callback method and a
 * Task returning IRestResponse. Unlike the other location calls in these interfaces, locationId
 * here is an int, not a string.
 */
using RestSharp.Shim;
using System;
using System.Threading.Tasks;

namespace Lantalia.ApiWrapper
{
    public interface IWeatherApi
    {
        void GetDailyforecastByLocationIdAndDays(string accessToken, int locationId, int days, Action<DataResponse<IRestResponse>> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> GetDailyforecastByLocationIdAndDaysAsync(string accessToken, int locationId, int days);
        /// <summary>
        /// language is a free string here, whereas ITimeZonesApi takes a Language enum; current
        /// weather always needs it, the daily forecast only in this variant.
        /// </summary>
        void GetDailyforecastByLocationIdAndDaysAndLanguage(string accessToken, int locationId, int days, string language, Action<DataResponse<IRestResponse>> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> GetDailyforecastByLocationIdAndDaysAndLanguageAsync(string accessToken, int locationId, int days, string language);
        void GetCurrentweather(string accessToken, int locationId, string language, Action<DataResponse<IRestResponse>> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> GetCurrentweatherAsync(string accessToken, int locationId, string language);
    }
}
