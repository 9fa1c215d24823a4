/*
 * Returns fixed demo weather after a 250 ms delay on each call, so screens that use
 * IWeatherForcastApi work without the weather service. The requests passed in are never read, and
 * each call builds new objects whose values are the same except for dates counted from today.
 */
using static Jallavik.Weather.Models.Weather;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Jallavik.Localisation;
using Jallavik.Weather.Requests;
namespace Jallavik.Weather.Demo
{
    public class WeatherForcastApi : IWeatherForcastApi
    {
        public WeatherForcastApi()
        {
        }

        //Methods
        public async Task<Forecast> GetForecastTodayAsync(ForcastRequest forcastRequest)
        {
            // The fixed 250 ms delay stands in for network latency; the request argument is never
            // read.
            await Task.Delay(250);
            // WindSpeedUnit is mph here, whereas the service-backed client reports m/s.
            Forecast forecast = new Forecast()
            {
                Date = DateTime.Today,
                Description = "FutureForecastRainText".Local(),
                Temperature = 18,
                Icon = WeatherType.HeavyRainSky,
                WindSpeedUnit = "mph",
                WindSpeed = 12,
                WindDirection = "NW",
                Humidity = 65,
                ChanceOfRain = 50,
            };
            return forecast;
        }

        public async Task<List<Forecast>> GetForecast5DaysAsync(ForcastRequest forcastRequest)
        {
            // Each call builds a new list of exactly five entries, dated today through four days
            // ahead.
            await Task.Delay(250);
            List<Forecast> forecast5DaysList = new List<Forecast>();
            for (int i = 0; i < 5; i++)
            {
                // When i is 2, the entry is dated two days ahead with max 16, min 12 and icon
                // value 19, so the icons step through consecutive WeatherType values starting at
                // 17.
                Forecast forecast = new Forecast()
                {
                    Date = DateTime.Today.AddDays(i),
                    TemperatureMax = 14 + i,
                    TemperatureMin = 10 + i,
                    Icon = (WeatherType)(17 + i),
                };
                forecast5DaysList.Add(forecast);
            }

            return forecast5DaysList;
        }

        public async Task<Location> GetLocationsAsync(LocationRequest locationRequest)
        {
            await Task.Delay(250);
            // The name is upper-case, like the names the service-backed client returns after
            // ToUpper.
            Location location = new Location()
            {
                Id = "1234",
                Name = "GLASGOW",
            };

            return location;
        }
    }
}
