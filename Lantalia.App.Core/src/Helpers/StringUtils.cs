/*
 * Text helpers: title-casing, temperature formatting with one decimal and a degree sign in the
 * current UI culture, and localised "after N hours/minutes" phrases. The phrases put the time
 * first when the language service reports Turkish or Hungarian, and last otherwise. Both language
 * flags are read once, through Mvx, when the type's static fields are initialised. So the service
 * must be registered before any member here is used, and later language changes are not seen.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Platform;
using Jallavik.Localisation;

namespace Lantalia.App.Core.Helpers
{
    public static class StringUtils
    {
        private static readonly bool isTurkish = Mvx.Resolve<ILanguageService>().IsTurkish();
        private static readonly bool isHungarian = Mvx.Resolve<ILanguageService>().IsHungarian();

        public static string ToTitleCase(this string s)
        {
            // Lower-cases the whole string first, so only word starts end up upper case: "hELLO
            // wORLD" becomes "Hello World". A null string throws here.
            return new string(CharsToTitleCase(s.ToLower()).ToArray());
        }

        private static IEnumerable<char> CharsToTitleCase(string s)
        {
            var newWord = true;

            foreach (var c in s)
            {
                if (newWord)
                {
                    yield return char.ToUpper(c);
                    newWord = false;
                }
                else 
                {
                    yield return char.ToLower(c);
                }
                // The check runs after the character is yielded, so the space itself passes
                // through unchanged and the next character is capitalised. Only ' ' starts a word:
                // "mary-jane" becomes "Mary-jane".
                if (c == ' ')
                {
                    newWord = true;
                }
            }
        }

        public static string ToTempString(this double temp)
        {
            // 21.46 gives "21.5°", or "21,5°" in a culture that uses a comma as the decimal
            // separator.
            return temp.ToString("0.0°", CultureInfo.CurrentUICulture.NumberFormat);
        }

        public static string ToTempString(this double? temp)
        {
            // A null temperature prints as "0.0°", not as an empty string.
            return temp.HasValue ? ToTempString((double) temp) : ToTempString((double) 0);
        }


        #region Clean Up alerts
        public static string GetHour(int value)
        {
            // The count is passed to the localised lookup for the time text. The two texts swap
            // order only for Turkish or Hungarian, and the hours and minutes variants below follow
            // the same pattern.
            return isTurkish || isHungarian ? string.Format("{0} {1}", "TimeHour".Local(value), "LostCommunicationNotificationAfter".Local()) : 
                      string.Format("{0} {1}", "LostCommunicationNotificationAfter".Local(), "TimeHour".Local(value));
        }

        public static string GetHours(int value)
        {
            return isTurkish || isHungarian ? string.Format("{0} {1}", "TimeHours".Local(value), "LostCommunicationNotificationAfter".Local()) : 
                      string.Format("{0} {1}", "LostCommunicationNotificationAfter".Local(), "TimeHours".Local(value));
        }

        public static string GetMinutes(int value)
        {
            return isTurkish || isHungarian ? string.Format("{0} {1}", "TimeMinutes".Local(value), "LostCommunicationNotificationAfter".Local()) : 
                      string.Format("{0} {1}", "LostCommunicationNotificationAfter".Local(), "TimeMinutes".Local(value));
        }
        #endregion
    }
}
