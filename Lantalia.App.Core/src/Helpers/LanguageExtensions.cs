/*
 * String extensions that look up localised text through LocalisationHelper, plus an MvvmCross
 * language binder that routes binding text lookups through the same extensions, so code and
 * bindings share one lookup.
 */
using MvvmCross.Platform;
using MvvmCross.Localization;
using MvvmCross.Plugins.Messenger;
using Lantalia.App.Core.Messages;

namespace Lantalia.App.Core.Helpers
{
    public static class LanguageExtensions
    {
        public static string Local(this string key) => LocalisationHelper.GetLocalisedString(key);

        public static string Local(this string key, params object[] stringParams) => LocalisationHelper.GetLocalisedString(key, stringParams);
    }

    public class LanguageTextSource : IMvxLanguageBinder
    {
        public string GetText(string entryKey) => entryKey.Local();

        public string GetText(string entryKey, params object[] args) => entryKey.Local(args);
    }
}
