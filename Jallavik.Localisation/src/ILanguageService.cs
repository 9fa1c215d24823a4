/*
 * Contract for holding the current language code and the list of supported codes, turning them
 * into a validated code, a culture-style name or a Language value, and applying Turkish-aware
 * upper-casing.
 */
using System;
using System.Collections.Generic;
using BackwardsCompatibilityPCL4;
using RenleTec.WebApi.Models.EMEA.Common.Enums;

namespace Jallavik.Localisation
{
    public interface ILanguageService
    {
        String GetValidLanguageCode();

        String GetValidLanguageCodeHyphenated();

        Language GetValidLanguageCodeExtended();

        void SetValidCultureToCurrentThread();

        void SetLanguageCode(string code);

        void SetLanguageCodes(List<string> codes);

        String GetLanguage();

        bool IsTurkish();

        bool IsHungarian();

        string UpperTurkishIfRequired(string input);

    }
}
