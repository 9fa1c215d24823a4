/*
 * Input filter that rejects a whole typed or pasted chunk if any character in it is not a letter,
 * digit, whitespace or one of nine listed punctuation marks. When it rejects a chunk, it also
 * shows an alert.
 */
using Android.Text;
using Java.Lang;
using Lantalia.App.Core.Resources.LocalStrings;
using Lantalia.App.Core.Services;

namespace Lantalia.App.Droid.Views
{
    public class AlphaNumericWhiteSpacePunctuationFilter : Java.Lang.Object, IInputFilter
    {
        public Java.Lang.ICharSequence FilterFormatted(Java.Lang.ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
        {
            char[] validCharacters = new[] { '-', '.', ',', '(', ')', '&', '+', '\'', ':' };
            for (int i = start; i < end; i++)
            {
                if (!Character.IsLetterOrDigit(source.CharAt(i))
                    && !Character.IsWhitespace(source.CharAt(i))
                    && !new Java.Lang.String(validCharacters).Contains(source.SubSequence(i, i + 1)))
                {
                    Alert.ShowOk(LocalStrings.ZoneSettingsCharUnsupportedTitle, LocalStrings.ZoneSettingsCharUnsupportedMessage);
                    // An empty result drops the whole inserted range, so pasting "ab#c" inserts
                    // nothing. Returning null instead keeps the source as typed.
                    return new Java.Lang.String(string.Empty);
                }
            }
            return null;
        }
    }
}
