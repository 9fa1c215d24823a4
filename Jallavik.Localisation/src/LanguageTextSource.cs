/*
 * Adapts the string lookup to MvvmCross's IMvxLanguageBinder so that bound views can fetch
 * localised text.
 */
using MvvmCross.Localization;

namespace Jallavik.Localisation
{
    public class LanguageTextSource : IMvxLanguageBinder
    {
        private string _location;

        public LanguageTextSource(string location = "localstrings")
        {
            _location = location;
        }

        public string GetText(string entryKey)
        {
            // This binds to the params overload, so the lookup always uses "localstrings" and
            // _location becomes the single format argument.
            return LanguageExtensions.Local(entryKey, _location);
        }

        public string GetText(string entryKey, params object[] args)
        {
            return LanguageExtensions.Local(entryKey, args);
        }

    
    }
}
