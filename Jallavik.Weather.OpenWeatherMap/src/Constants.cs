/*
 * Holds the OpenWeatherMap settings that the request code shares: the API key, units, response
 * format, base URL and relative path templates.
 */
namespace Jallavik.Weather.OpenWeatherMap
{
    public static class Constants
    {
        private static string _apiVersion = "2.5";
        public static string API_KEY = "YOUR_API_KEY";
        public static string RESPONSE_FORMAT = "json";
        public static string UNITS = "metric";
        /// <summary>
        /// Doubled braces come out of interpolation as single braces, so only _apiVersion is filled
        /// in here; {locationName} and the other tokens are left for AddUrlSegment to replace.
        /// </summary>
        public static string LOCATION_SEARCH = $"data/{_apiVersion}/weather?q={{locationName}}&APPID={{APPID}}&units={{units}}&lang={{languageCode}}";
        public static string CURRENT_CONDITIONS = $"data/{_apiVersion}/weather?id={{locationKey}}&APPID={{APPID}}&units={{units}}&lang={{languageCode}}";
        public static string FORCAST_5_DAY = $"data/{_apiVersion}/forecast/daily?id={{locationKey}}&APPID={{APPID}}&units={{units}}&lang={{languageCode}}";

        public static string WEATHERURL = "http://api.openweathermap.org/";

    }
}
