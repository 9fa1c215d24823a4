/*
 * Maps a value through MvxLanguageConverter's translation and returns the translated text
 * lower-cased with the current culture's rules, for bindings that want localized lowercase text.
 */
using System;
using MvvmCross.Platform.Converters;
using MvvmCross.Localization;

namespace Lantalia.App.Core.Converters
{
    public class LanguageLowercaseConverter : MvxLanguageConverter
    {
        public LanguageLowercaseConverter()
        {
        }

        public override object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return base.Convert(value, targetType, parameter, culture).ToString().ToLower();
        }
    }
}
