/*
 * Keeps one mutable current language code, "en" by default, and an optional list of supported
 * codes, and derives other forms from them. GetValidLanguageCode matches the current code against
 * the supported list, falling back to "en". The hyphenated and enum forms instead test the current
 * code against a fixed set of languages, and only when the supported list holds at least one
 * entry. SetValidCultureToCurrentThread applies the validated short code to the thread, so
 * SetLanguageCodes must be called first or every non-English code falls back to English.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Localization;
using RenleTec.WebApi.Models.EMEA.Common.Enums;
using BackwardsCompatibilityPCL4;
using System.Globalization;

namespace Jallavik.Localisation
{
    public class LanguageService : ILanguageService
    {

        private String _languageCode = "en";

        private List<string> _supportedLanguageCodes;

        public LanguageService()
        {
        }


        public void SetLanguageCode(string code)
        {
            this._languageCode = code;
        }

        public void SetLanguageCodes(List<string> codes)
        {
            // ToList makes a separate list, so later changes to the caller's list have no effect
            // here; a null argument throws ArgumentNullException.
            this._supportedLanguageCodes = codes.ToList();
        }


        public String GetLanguage()
        {
            return this._languageCode;
        }

        public bool IsTurkish() {
            // A substring test, so "tr" and "tr-TR" both count as Turkish, as would any code
            // containing "tr".
            return (this._languageCode.Contains("tr"));
        }

        public bool IsHungarian()
        {
            return (this._languageCode.Contains("hu"));
        }

        /// <summary>
        /// The tr-TR TextInfo upper-cases dotted i to İ instead of I; other languages use the
        /// parameterless ToUpper, which follows the current culture.
        /// </summary>
        public string UpperTurkishIfRequired(string input)
        {
            if (IsTurkish())
            {
                // Pass in the culture
                TextInfo usInfo = new CultureInfo("tr-TR").TextInfo;
                return usInfo.ToUpper(input); 
            }
            else
            {
                return input.ToUpper();
            }
        }


      
        /// <summary>
        /// First supported entry contained in the current code wins, in list order. Example:
        /// supported ["de","fr"] and code "de-AT" gives "de"; code "pt", or no list set, gives
        /// "en".
        /// </summary>
        public string GetValidLanguageCode()
        {
            string code = this._languageCode;

            // Only the exact string "en" skips the lookup; "en-GB" goes through the list and falls
            // back to "en" if nothing matches.
            if (!code.Equals("en"))
            {
                if (this._supportedLanguageCodes != null && this._supportedLanguageCodes.Count > 0)
                {
                    foreach (string configCode in this._supportedLanguageCodes)
                    {
                        if (code.Contains(configCode))
                        {
                            return configCode;
                        }
                    }
                }

                //default to english 
                code = "en";
            }

            return code;
        }

        public Language GetValidLanguageCodeExtended()
        {
            // "en", an unknown code or an empty supported list all give Language._NotSpecified;
            // there is no English result.
            Language code = Language._NotSpecified;
           
            string langCode = this._languageCode;

            if (!langCode.Equals("en"))
            {
                if (this._supportedLanguageCodes != null && this._supportedLanguageCodes.Count > 0)
                {
                    // Only whether the list has at least one entry affects the result here; each
                    // branch compares the whole current code exactly, so "de-DE" matches nothing.
                    foreach (string configCode in this._supportedLanguageCodes)
                    {

                        if(langCode.Equals("de"))
                        {
                            return Language.German;
                        }
                        else if(langCode.Equals("es"))
                        {
                            return Language.Spanish;
                        }
                        else if (langCode.Equals("fr"))
                        {
                            return Language.French;
                        }
                        else if (langCode.Equals("it"))
                        {
                            return Language.Italian;
                        }
                        else if (langCode.Equals("nl"))
                        {
                            return Language.Dutch;
                        }
                        else if (langCode.Equals("tr"))
                        {
                            return Language.Turkish;
                        }
                        else if (langCode.Equals("cs"))
                        {
                            return Language.Czech;
                        }
                        else if (langCode.Equals("sk"))
                        {
                            return Language.Slovak;
                        }
                        else if (langCode.Equals("pl"))
                        {
                            return Language.Polish;
                        }
                        else if (langCode.Equals("hu"))
                        {
                            return Language.Hungarian;
                        }
                        else if (langCode.Equals("ro"))
                        {
                            return Language.Romanian;
                        }
                      
                    }
                }

                code = Language._NotSpecified;
            }

            return code;
        }


        /// <summary>
        /// Builds a language-region name from the current code. Examples: "de" gives "de-DE", "cs"
        /// gives "cs-CZ", and "pt" or an empty supported list gives "en-EN". Matching is by
        /// substring, so branch order decides which case a code containing several of these pairs
        /// takes.
        /// </summary>
        public string GetValidLanguageCodeHyphenated()
        {
            string code = "en-EN";

            string langCode = this._languageCode;

            if (!langCode.Equals("en"))
            {
                if (this._supportedLanguageCodes != null && this._supportedLanguageCodes.Count > 0)
                {
                    foreach (string configCode in this._supportedLanguageCodes)
                    {

                        if (langCode.Contains("de"))
                        {
                            return langCode + "-" + langCode.ToUpper();
                        }
                        else if (langCode.Contains("es"))
                        {
                            return langCode + "-" + langCode.ToUpper();
                        }
                        else if (langCode.Contains("fr"))
                        {
                            return langCode + "-" + langCode.ToUpper();
                        }
                        else if (langCode.Contains("it"))
                        {
                            return langCode + "-" + langCode.ToUpper();
                        }
                        else if (langCode.Contains("nl"))
                        {
                            return langCode + "-" + langCode.ToUpper();
                        }
                        else if (langCode.Contains("tr"))
                        {
                            return langCode + "-" + langCode.ToUpper();
                        }
                        else if (langCode.Contains("cs"))
                        {
                            // The Czech region code differs from its language code, so it is
                            // spelled out instead of upper-casing the language.
                            return langCode + "-CZ";
                        }
                        else if (langCode.Contains("sk"))
                        {
                            return langCode + "-SK";
                        }
                        else if (langCode.Contains("pl"))
                        {
                            return langCode + "-" + langCode.ToUpper();
                        }
                        else if (langCode.Contains("hu"))
                        {
                            return langCode + "-" + langCode.ToUpper();
                        }
                        else if (langCode.Contains("ro"))
                        {
                            return langCode + "-" + langCode.ToUpper();
                        }
                    }
                }

                //default to english 
                code = "en-EN";
            }

            return code;
        }


        /// <summary>
        /// Uses the validated short code, so an unsupported language sets the thread up for "en".
        /// </summary>
        public void SetValidCultureToCurrentThread()
        {
            string validLangCode = this.GetValidLanguageCode();
            PCLThread pcl = new PCLThread();
            pcl.SetupThread(validLangCode);
        
        }
    }
}
