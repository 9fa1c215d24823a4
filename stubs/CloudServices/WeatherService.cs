// Stand-in for the public weather service that the OpenWeatherMap client calls (its URL templates
// in Constants.cs): current conditions by city id or name (the app asks "City, Country"), and the
// daily forecast by city id, for the cities in the seed's "openWeatherMap" part. Times are given
// as now and the days from today.
using System;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using static CloudServices.State;

namespace CloudServices
{
    public static class WeatherService
    {
        public static void Map(WebApplication app, State state)
        {
            JsonObject City(HttpContext context) => Objects(state.OpenWeatherMap["cities"]).FirstOrDefault(c =>
                Text(c["id"]) == Query(context, "id") || string.Equals(Text(c["name"]), Query(context, "q").Split(',')[0].Trim(), StringComparison.OrdinalIgnoreCase));
            IResult NotFound() => Json(new JsonObject { ["cod"] = "404", ["message"] = "city not found" }, 404);

            app.MapGet("/data/2.5/weather", (HttpContext context) =>
            {
                lock (state.Gate)
                {
                    var city = City(context);
                    if (city == null) return NotFound();
                    var answer = city["current"].DeepClone().AsObject();
                    answer["id"] = city["id"].DeepClone();
                    answer["name"] = city["name"].DeepClone();
                    answer["dt"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                    return Json(answer);
                }
            });
            app.MapGet("/data/2.5/forecast/daily", (HttpContext context) =>
            {
                lock (state.Gate)
                {
                    var city = City(context);
                    if (city == null) return NotFound();
                    var days = Objects(city["daily"]).Select((d, i) =>
                    {
                        var day = d.DeepClone().AsObject();
                        day["dt"] = new DateTimeOffset(DateTime.UtcNow.Date.AddDays(i).AddHours(12)).ToUnixTimeSeconds();
                        return (JsonNode)day;
                    });
                    return Json(new JsonObject { ["list"] = new JsonArray(days.ToArray()) });
                }
            });
        }
    }
}
