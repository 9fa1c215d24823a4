/*
 * Maps string keys and several enum types to text read from the static properties of LocalStrings,
 * and exposes a fixed list of language codes. The key lookup works by reflection, so any key
 * naming a public static string property works without code changes. Each enum mapping is a
 * hand-written switch that must be extended when its enum gains a member. Every switch returns an
 * empty string for values it does not list, while the key lookup returns the key itself when
 * nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lantalia.App.Core.Resources.LocalStrings;
using Lantalia.DataServices.Facades.Models.Enums;

namespace Lantalia.App.Core.Helpers
{
    /// <summary>
    /// Provides helper methods in relation to localisation.
    /// </summary>
    public static class LocalisationHelper
    {
        /// <summary>
        /// Holds 15 two-letter codes. GetSupportLanguageCodes hands out this same instance, so
        /// every caller shares it.
        /// </summary>
        private static readonly List<string> _supportedLanguageCodes = new List<string>() { "bg", "cs", "de", "fr", "hu", "is", "it", "nl", "pl", "ro", "sk", "tr", "uk", "pt", "es" };

        /// <summary>
        /// Gets supported language codes.
        /// </summary>
        /// <returns><c>List</c> of supported language codes.</returns>
        public static List<string> GetSupportLanguageCodes()
        {
            // Returns the field itself rather than a copy, so an Add or Remove by any caller
            // changes the list that all later callers see.
            return _supportedLanguageCodes;
        }
        /// <summary>
        /// Gets localised string from LocalStrings.
        /// </summary>
        /// <returns>Localised version of key.</returns>
        /// <param name="key">Key.</param>
        public static string GetLocalisedString(string key)
        {
            // Looks up a public static property named exactly key on LocalStrings and reads it
            // without an instance. If there is no such property, or its value is null or not a
            // string, the key itself comes back, so an unknown "FooTitle" yields "FooTitle" and a
            // missing resource shows up as its key. Type.GetProperty throws ArgumentNullException
            // for a null key.
            return typeof(LocalStrings).GetProperty(key)?.GetValue(null, null) as string ?? key;
        }

        /// <summary>
        /// Gets localised string from LocalStrings.
        /// </summary>
        /// <returns>Localised version of key.</returns>
        /// <param name="key">Key.</param>
        /// <param name="stringParams">String parameters.</param>
        public static string GetLocalisedString(string key, params object[] stringParams)
        {
            // Resolves the format text through the one-argument overload first, so an unknown key
            // is itself used as the format string.
            var localisedString = GetLocalisedString(key);
            // A null array skips formatting and returns the text unchanged. Otherwise placeholders
            // are filled by index, e.g. "{0} of {1}" with 2 and 5 gives "2 of 5". string.Format
            // throws FormatException if the text refers to an index beyond the supplied arguments.
            // A call with only a key binds to the one-argument overload, not to this one.
            return stringParams == null ? localisedString : string.Format(localisedString, stringParams);
        }
        /// <summary>
        /// Gets localised string for quick mode.
        /// </summary>
        /// <returns>The quick mode localised name.</returns>
        /// <param name="value">Quick action type.</param>
        public static string GetQuickModeLocalisedName(this QuickActionType value)
        {
            // Because this is an extension method, callers can write
            // value.GetQuickModeLocalisedName(). Auto maps to the schedule-mode-active message
            // rather than to a quick-mode name of its own, and any unlisted value yields an empty
            // string.
            switch (value)
            {
                case QuickActionType.Economy:
                    return LocalStrings.LocationEconomyQuickMode;
                case QuickActionType.GoingAway:
                    return LocalStrings.LocationAwayQuickMode;
                case QuickActionType.DayOff:
                    return LocalStrings.LocationDayOffQuickMode;
                case QuickActionType.Custom:
                    return LocalStrings.LocationCustomQuickMode;
                case QuickActionType.HeatingOff:
                    return LocalStrings.LocationHeatingOffQuickMode;
                case QuickActionType.Auto:
                    return LocalStrings.LocationScheduleModeActiveMessage;
                case QuickActionType.Off:
                    return LocalStrings.QuickActionTypeOff;
                default:
                    return string.Empty;
            }
        }
        /// <summary>
        /// Gets localised string for quick mode description.
        /// </summary>
        /// <returns>The quick mode localised description.</returns>
        /// <param name="value">Quick action type.</param>
        public static string GetQuickModeLocalisedDescription(QuickActionType value)
        {
            // Covers only the five quick modes that have descriptions. Auto, Off and any other
            // value fall to the default and yield an empty string, so an empty result means no
            // description exists. Unlike the name lookup, this is not an extension method.
            switch (value)
            {
                case QuickActionType.Economy:
                    return LocalStrings.LocationEconomyQuickDescription;
                case QuickActionType.GoingAway:
                    return LocalStrings.LocationAwayQuickDescription;
                case QuickActionType.DayOff:
                    return LocalStrings.LocationDayOffQuickDescription;
                case QuickActionType.Custom:
                    return LocalStrings.LocationCustomQuickDescription;
                case QuickActionType.HeatingOff:
                    return LocalStrings.LocationHeatingOffQuickDescription;
                default:
                    return string.Empty;
            }
        }
        /// <summary>
        /// Provides the localised string for the specified country
        /// </summary>
        /// <param name="country">The <c>Country</c> the name is to be retrieved for</param>
        public static string GetCountryLocalisedName(Country country)
        {
            // Each listed Country member maps to the LocalStrings property whose suffix is the
            // same code. A member added to Country without a case here yields an empty string
            // rather than an error.
            switch (country)
            {
                case Country.GB: return LocalStrings.CountryGB;
                case Country.NL: return LocalStrings.CountryNL;
                case Country.DE: return LocalStrings.CountryDE;
                case Country.CZ: return LocalStrings.CountryCZ;
                case Country.IE: return LocalStrings.CountryIE;
                case Country.PT: return LocalStrings.CountryPT;
                case Country.ES: return LocalStrings.CountryES;
                case Country.AT: return LocalStrings.CountryAT;
                case Country.BE: return LocalStrings.CountryBE;
                case Country.IT: return LocalStrings.CountryIT;
                case Country.FR: return LocalStrings.CountryFR;
                case Country.CH: return LocalStrings.CountryCH;
                case Country.LU: return LocalStrings.CountryLU;
                case Country.LI: return LocalStrings.CountryLI;
                case Country.IS: return LocalStrings.CountryIS;
                case Country.DK: return LocalStrings.CountryDK;
                case Country.NO: return LocalStrings.CountryNO;
                case Country.SE: return LocalStrings.CountrySE;
                case Country.FI: return LocalStrings.CountryFI;
                case Country.PL: return LocalStrings.CountryPL;
                case Country.SK: return LocalStrings.CountrySK;
                case Country.HU: return LocalStrings.CountryHU;
                case Country.TR: return LocalStrings.CountryTR;
                case Country.UA: return LocalStrings.CountryUA;
                case Country.BY: return LocalStrings.CountryBY;
                case Country.RU: return LocalStrings.CountryRU;
                case Country.UZ: return LocalStrings.CountryUZ;
                case Country.KZ: return LocalStrings.CountryKZ;
                case Country.BG: return LocalStrings.CountryBG;
                case Country.EE: return LocalStrings.CountryEE;
                case Country.LV: return LocalStrings.CountryLV;
                case Country.LT: return LocalStrings.CountryLT;
                case Country.MD: return LocalStrings.CountryMD;
                case Country.RO: return LocalStrings.CountryRO;
                case Country.GR: return LocalStrings.CountryGR;
                case Country.RS: return LocalStrings.CountryRS;
                case Country.SI: return LocalStrings.CountrySI;
                case Country.CY: return LocalStrings.CountryCY;
                case Country.AL: return LocalStrings.CountryAL;
                case Country.BA: return LocalStrings.CountryBA;
                case Country.HR: return LocalStrings.CountryHR;
                case Country.MT: return LocalStrings.CountryMT;
                case Country.MK: return LocalStrings.CountryMK;
                case Country.BH: return LocalStrings.CountryBH;
                case Country.SA: return LocalStrings.CountrySA;
                case Country.KW: return LocalStrings.CountryKW;
                case Country.OM: return LocalStrings.CountryOM;
                case Country.QA: return LocalStrings.CountryQA;
                case Country.AE: return LocalStrings.CountryAE;
                case Country.AU: return LocalStrings.CountryAU;
                case Country.NZ: return LocalStrings.CountryNZ;
                case Country.AD: return LocalStrings.CountryAD;
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Provides the localised string for the specified <c>UserLanguage</c>
        /// </summary>
        public static string GetUserLanguageNameLocalised(UserLanguage value)
        {
            // Maps each listed UserLanguage to its display name. Nothing in this class links this
            // mapping to _supportedLanguageCodes, so the two sets are maintained separately.
            // Unlisted values yield an empty string.
            switch (value)
            {
                case UserLanguage.Czech:
                    return LocalStrings.UserLanguageCzech;
                case UserLanguage.Danish:
                    return LocalStrings.UserLanguageDanish;
                case UserLanguage.German:
                    return LocalStrings.UserLanguageGerman;
                case UserLanguage.English:
                    return LocalStrings.UserLanguageEnglish;
                case UserLanguage.Spanish:
                    return LocalStrings.UserLanguageSpanish;
                case UserLanguage.French:
                    return LocalStrings.UserLanguageFrench;
                case UserLanguage.Italian:
                    return LocalStrings.UserLanguageItalian;
                case UserLanguage.Lithuanian:
                    return LocalStrings.UserLanguageLithuanian;
                case UserLanguage.Dutch:
                    return LocalStrings.UserLanguageDutch;
                case UserLanguage.Turkish:
                    return LocalStrings.UserLanguageTurkish;
                case UserLanguage.Slovak:
                    return LocalStrings.UserLanguageSlovak;
                case UserLanguage.Polish:
                    return LocalStrings.UserLanguagePolish;
                case UserLanguage.Portuguese:
                    return LocalStrings.UserLanguagePortuguese;
                case UserLanguage.Hungarian:
                    return LocalStrings.UserLanguageHungarian;
                case UserLanguage.Romanian:
                    return LocalStrings.UserLanguageRomanian;
                default:
                    return string.Empty;
            }
        }
    }
}
