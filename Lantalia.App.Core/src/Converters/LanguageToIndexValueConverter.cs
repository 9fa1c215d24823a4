/*
 * Maps a UserLanguage to its position in the supplied list of language names, and a picked
 * position back. Convert uses localized "UserLanguage" + enum name text. ConvertBack compares the
 * picked name with those same strings and returns en_GB when none match.
 */
using System;
using Jallavik.Localisation;
using MvvmCross.Platform.Converters;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using Lantalia.DataServices.Facades.Models.Enums;

namespace Lantalia.App.Core.Converters
{
    public class LanguageToIndexValueConverter : MvxValueConverter<UserLanguage, int>
    {
        private IDictionary<string, string> _languages;
        private List<string> _languageNames;
        public LanguageToIndexValueConverter(IDictionary<string, string> languages)
        {
            _languages = languages;
            // The names are not sorted, so positions follow the order in which the dictionary
            // enumerates them.
            _languageNames = _languages.Select(x => x.Value).ToList();

        }

        protected override int Convert(UserLanguage value, Type targetType, object parameter, CultureInfo culture)
        {
            var returnIndex = _languageNames.FindIndex(x => x == LanguageExtensions.Local("UserLanguage" + value.ToString()));
            // A language whose localized name is not in the list gives -1, which is turned into 0,
            // the first entry.
            if (returnIndex != -1) { return returnIndex; }
            return 0;
        }

        protected override UserLanguage ConvertBack(int value, Type targetType, object parameter, CultureInfo culture)
        {
            // A negative index skips nothing and picks the first name. An index past the end gives
            // null, which matches nothing and so returns en_GB.
            var selectedLanguage = _languageNames.Skip(value).FirstOrDefault();
            foreach (int key in Enum.GetValues(typeof(UserLanguage)))
            {
                string thisLanguage = LanguageExtensions.Local("UserLanguage" + ((UserLanguage)key));
                if (thisLanguage.Equals(selectedLanguage))
                {
                    return (UserLanguage)key;
                }
            }
            return UserLanguage.en_GB;
        }
    }
}
