/*
 * One row of the wind-direction JSON table; Localization matches DataCode and returns Text.
 */
namespace Jallavik.Weather.Models
{
    public class WindDirection
    {
        public WindDirection() { }
        public string LanguageCode { get; set; }
        public string PhraseCode { get; set; }
        public string Text { get; set; }
        public string DataCode { get; set; }
    }
}
