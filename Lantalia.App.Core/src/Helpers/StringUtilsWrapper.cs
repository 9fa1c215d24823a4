/*
 * Forwards each IStringUtils member to the static StringUtils, except the two language flags,
 * which ask ILanguageService.
 */
using System;
using Jallavik.Localisation;
using MvvmCross.Platform;

namespace Lantalia.App.Core.Helpers
{
    /// <summary>
    /// IStringUtils for those who take it by injection; the members are those of StringUtils.
    /// </summary>
    public class StringUtilsWrapper : IStringUtils
    {
        public string ToTitleCase(string s) => StringUtils.ToTitleCase(s);
        public string ToTempString(Double temp) => StringUtils.ToTempString(temp);
        public string ToTempString(Double? temp) => StringUtils.ToTempString(temp);
        /// <summary>
        /// The service is resolved from the MvvmCross container on every read, so it must be
        /// registered by then, not when the wrapper is built.
        /// </summary>
        public bool isTurkish => Mvx.Resolve<ILanguageService>().IsTurkish();
        public bool isHungarian => Mvx.Resolve<ILanguageService>().IsHungarian();
        public string GetHour(int value) => StringUtils.GetHour(value);
        public string GetHours(int value) => StringUtils.GetHours(value);
        public string GetMinutes(int value) => StringUtils.GetMinutes(value);
    }
}
