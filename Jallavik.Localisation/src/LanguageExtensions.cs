/*
 * Extension methods that turn a key into its localised text through an IStringLoader taken from
 * the MvvmCross container, always under the "localstrings" location.
 */
using System.Text;
using MvvmCross.Platform;

namespace Jallavik.Localisation
{
    public static class LanguageExtensions
    {
        private const string _location = "localstrings";


        private static IStringLoader _stringLoader;
        private static IStringLoader StringLoader
        {
            get
            {
                // Resolved on first use and then cached, so IStringLoader must be registered with
                // Mvx before any key is localised.
                _stringLoader = _stringLoader ?? Mvx.Resolve<IStringLoader>();
                return _stringLoader;
            }
        }

        public static string Local(this string key)
        {
            return StringLoader.GetString(_location, key);
        }


        public static string Local(this string key, params object[] stringParams)
        {
            string localKey = StringLoader.GetString(_location, key);
            // The localised text is used as the format string, e.g. "Hello {0}" with "Ana" gives
            // "Hello Ana"; passing an explicit null array returns the text unformatted.
            return stringParams != null ? string.Format(localKey, stringParams) : localKey;
        }
    
    }
}
