/*
 * A location search request, adding the Query text to the shared language, live and detail
 * settings.
 */
using Newtonsoft.Json;

namespace Jallavik.Weather.Requests
{
    public class LocationRequest:RequestBase
    {
        /// <summary>
        /// Copies only the three base settings, so Query stays null until it is assigned.
        /// </summary>
        public LocationRequest(RequestBase requestBase) : base(requestBase.LanguageCode, requestBase.IsLive, requestBase.Details) { }
        public LocationRequest(string apiKey, string languageCode, bool isLive, bool details, string query) : base(languageCode, isLive, details) { Query = query; }
        public string Query { get; set; }
    }
}
