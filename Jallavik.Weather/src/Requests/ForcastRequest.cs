/*
 * A forecast request for one location, adding Location to the shared language, live and detail
 * settings.
 */
namespace Jallavik.Weather.Requests
{
    public class ForcastRequest :RequestBase
    {
        /// <summary>
        /// Copies only the three base settings, so Location stays null until it is assigned.
        /// </summary>
        public ForcastRequest(RequestBase requestBase):base(requestBase.LanguageCode,requestBase.IsLive, requestBase.Details) { }
        public ForcastRequest(string languageCode, bool isLive, bool details, string location) : base(languageCode, isLive, details) { Location = location; }
        public string Location { get; set; }
    }
}
