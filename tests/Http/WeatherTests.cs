/*
 * Runs the weather API against a local server that returns canned JSON, checking both the query
 * the client sends and how each reply is mapped. Api rewrites the static weather URL before
 * building the singleton, so each test's client reaches that test's own server.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Jallavik.Weather;
using Jallavik.Weather.OpenWeatherMap;
using Jallavik.Weather.Requests;
using RestSharp.Full;
using RestSharp.Shim;
using Xunit;

namespace Tests.Http
{
    public class WeatherTests
    {
        private static WeatherForcastApi Api(LocalServer server)
        {
            // WEATHERURL is static, so it must be set before the singleton is built, and it stays
            // set for any later test.
            Constants.WEATHERURL = server.Url;
            var singleton = new RestSharpWeatherSingletonBase(new RequestClientFactory(), new RequestFactory());
            return new WeatherForcastApi(singleton, new WeatherHelper(singleton));
        }

        [Fact]
        public async Task Current_forecast_is_mapped_from_the_reply()
        {
            // dt is in seconds since the Unix epoch: 86400 is one day, hence the 1970-01-02 date
            // checked below. The reply has no rain data, and ChanceOfRain is expected to be 0.
            using var server = new LocalServer(call => (200,
                "{\"dt\":86400,\"weather\":[{\"id\":800,\"description\":\"clear sky\",\"icon\":\"01d\"}]," +
                "\"main\":{\"temp\":2.5,\"humidity\":81},\"wind\":{\"speed\":3.5,\"deg\":90}}"));

            var forecast = await Api(server).GetForecastTodayAsync(new ForcastRequest("es", true, false, "2643743"));

            var query = Assert.Single(server.Calls).PathAndQuery;
            Assert.Contains("id=2643743", query);
            // The request's language "es" is expected to be sent as "sp".
            Assert.Contains("lang=sp", query);
            Assert.Equal(new DateTime(1970, 1, 2), forecast.Date);
            Assert.Equal(2, forecast.Temperature);
            Assert.Equal(4, forecast.WindSpeed);
            Assert.Equal("E", forecast.WindDirection);
            Assert.Equal(WeatherType.Sunny, forecast.Icon);
            Assert.Equal(0, forecast.ChanceOfRain);
        }

        [Fact]
        public async Task Five_days_are_the_earliest_five_and_a_non_200_reply_throws()
        {
            // Day d has dt = d × 86400, so it is January d+1 of 1970: the shuffled days 1 to 6
            // become the 2nd to the 7th, and the earliest five are the 2nd to the 6th. The icon is
            // the same "01d" that gives Sunny above, so weather id 781 is what gives Tornado.
            var days = string.Join(",", new[] { 6, 2, 4, 1, 5, 3 }.Select(d =>
                "{\"dt\":" + d * 86400 + ",\"temp\":{\"min\":1.4,\"max\":9.6},\"weather\":[{\"id\":781,\"icon\":\"01d\"}]}"));
            // Any path without "forecast" gets a 500, which is the non-200 reply the locations
            // call must throw on.
            using var server = new LocalServer(call => call.PathAndQuery.Contains("forecast") ? (200, "{\"list\":[" + days + "]}") : (500, "{}"));
            var api = Api(server);

            var forecast = await api.GetForecast5DaysAsync(new ForcastRequest("en", true, false, "1"));

            Assert.Equal(new[] { 2, 3, 4, 5, 6 }, forecast.Select(f => f.Date.Day));
            Assert.All(forecast, f => Assert.Equal(WeatherType.Tornado, f.Icon));
            // ThrowsAsync needs the exact type Exception, not a subclass.
            await Assert.ThrowsAsync<Exception>(() => api.GetLocationsAsync(new LocationRequest("k", "en", true, false, " Leeds ")));
        }
    }
}
