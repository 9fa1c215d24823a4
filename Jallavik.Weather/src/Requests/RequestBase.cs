/*
 * Holds the language code and the live and detail flags that both forecast and location requests
 * pass to their base constructor.
 */
namespace Jallavik.Weather.Requests
{
    public class RequestBase
    {
        public RequestBase() { }
        public RequestBase(string languageCode, bool isLive, bool details) { LanguageCode = languageCode; IsLive = isLive; Details = details; }
        public string LanguageCode { get; set; }
        public bool IsLive { get; set; }
        public bool Details { get; set; }

    }
}
