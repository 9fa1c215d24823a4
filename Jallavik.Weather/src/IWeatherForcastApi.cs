/*
 * Declares the async contract for fetching today's forecast, a five-day forecast list and a
 * location, each call taking its own request object.
 */
using Jallavik.Weather.Models;
using Jallavik.Weather.Requests;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Jallavik.Weather
{
    public interface IWeatherForcastApi
    {
        /// <summary>
        /// Types are written as Models.Weather because a bare Weather here would resolve to the
        /// Jallavik.Weather namespace, not the model class.
        /// </summary>
        Task<Models.Weather.Forecast> GetForecastTodayAsync(ForcastRequest forcastRequest);
        Task<List<Models.Weather.Forecast>> GetForecast5DaysAsync(ForcastRequest forcastRequest);
        Task<Models.Weather.Location> GetLocationsAsync(LocationRequest locationRequest);

    }
}
