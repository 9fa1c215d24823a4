/*
 * Translates between the facade's own enums and the RenleTec EMEA Web API enums in both
 * directions, and turns HTTP status codes and JSON error bodies into facade ErrorCode values.
 * Every member is a static method except the shared CountriesWithNoPostcodes list, and no method
 * keeps state, so calls may come in any order. Most converters are switch statements that throw
 * ArgumentOutOfRangeException for a value without a case. ConvertLantaliaFanModeToFanMode and
 * ConvertFanModeToLantaliaFanMode return null instead, and GetLocationViewTypeFromHeatSystemType
 * falls back to a default view. GetSystemTypeFromGateway classifies a gateway from its
 * installation info, and GetLocationViewTypeFromHeatSystemType maps that kind of value to a view.
 */
namespace Lantalia.DataServices.Facades.Lantalia.AppFacade
{
    #region Namespace Imports

    using Honeywell.DataServices.Common.Facades.Models;

    using Newtonsoft.Json;

    using System;
    using System.Collections.Generic;
    using System.Linq;

    using RenleTec.WebApi.Models.EMEA.Gateway.Responses;

    using Lantalia = global::Lantalia;
    using LantaliaCountry = RenleTec.WebApi.Models.EMEA.Common.Enums.Country;
    using LantaliaDayOfWeek = RenleTec.WebApi.Models.EMEA.Common.Enums.DayOfWeek;
    using LantaliaDhwSetpointMode =
        RenleTec.WebApi.Models.EMEA.DomesticHotWater.Enums.DomesticHotWaterSetpointMode;
    using LantaliaDomesticHotWaterStatus = RenleTec.WebApi.Models.EMEA.DomesticHotWater.Enums.DomesticHotWaterState;
    using LantaliaLanguage = RenleTec.WebApi.Models.EMEA.Common.Enums.Language;
    using LantaliaSystemMode = RenleTec.WebApi.Models.EMEA.TemperatureControl.Enums.TemperatureControlSystemMode;
    using LantaliaSystemModelType = RenleTec.WebApi.Models.EMEA.TemperatureControl.Enums.TemperatureControlSystemModelType;
    using LantaliaZoneFanMode = RenleTec.WebApi.Models.EMEA.TemperatureZone.Enums.TemperatureZoneFanMode;
    using LantaliaZoneSetPointMode = RenleTec.WebApi.Models.EMEA.TemperatureZone.Enums.TemperatureZoneSetpointMode;

    #endregion

    /// <summary>
    /// Helper class
    /// </summary>
    public static class Helpers
    {
        /// <summary>
        /// Two-letter country codes held in one static list that every caller shares. The readonly
        /// modifier fixes only the reference, so Add or Remove can still change the contents, and
        /// any change is seen by the whole process. List.Contains uses ordinal, case-sensitive
        /// string equality, so a lookup only matches the same upper-case form.
        /// </summary>
        public static readonly List<string> CountriesWithNoPostcodes = new List<string> { "QA", "AE", "BH", "OM", "SA", "KW", "AU", "NZ" };

        #region Facade Methods

        /// <summary>
        /// Map the response code based on status code
        /// </summary>
        /// <param name="statusCode"> web response status  </param>
        /// <param name="errorMessage"> error message from response  </param>
        /// <returns> <see cref="ErrorCode"/> </returns>
        public static ErrorCode GetBasicErrorCodes(int statusCode, string errorMessage = null)
        {
            // Listed status codes are resolved from the code alone, and errorMessage is read only
            // for 403 and for codes without a case. Any other code falls to the default branch,
            // which treats errorMessage as a JSON body and tries two shapes in turn.
            switch (statusCode)
            {
                // Each fixed case returns at once and ignores the body, even when the body holds
                // an error field that the default branch would have decoded.
                case 408:
                    return ErrorCode.Request_timed_out;
                case 429:
                    return ErrorCode.Too_many_request;
                case 503:
                    return ErrorCode.SystemUnavailable;
                case 418:
                    return ErrorCode.Firewall_rule;
                case 401:
                    return ErrorCode.Authentication_failed;
                case 403:
                    // A 403 is split by a plain substring search. Any body containing
                    // LatestEulaNotAccepted, JSON or not, gives LatestEulaNotAccepted, and a null,
                    // empty or other body gives AuthorizationFailed. IsNullOrEmpty runs first, so
                    // Contains is never called on null. Contains is ordinal and case-sensitive, so
                    // a lower-case spelling gives AuthorizationFailed.
                    return !string.IsNullOrEmpty(errorMessage) && errorMessage.Contains("LatestEulaNotAccepted")
                        ? ErrorCode.LatestEulaNotAccepted : ErrorCode.AuthorizationFailed;
                default:
                    // The first shape is a flat JSON object with string values, such as
                    // {"error":"invalid_grant"}. A failed parse throws and moves control to the
                    // catch block, which tries the second shape. This happens for a null
                    // errorMessage, an array body or a nested object value.
                    try
                    {
                        // A body that is the literal JSON null deserializes to a null dictionary.
                        // ContainsKey then throws NullReferenceException, which the catch block
                        // handles like any other parse failure.
                        var errors =
                            JsonConvert.DeserializeObject<Dictionary<string, string>>(errorMessage);
                        // Only the value under the exact key error is examined, and other keys are
                        // ignored. An object that parses but has no such key returns
                        // InternalServerError below and does not go on to the second shape.
                        if (errors.ContainsKey("error") && errors.TryGetValue("error", out var errorBody))
                        {
                            // The matched values are OAuth 2.0 token-endpoint error codes plus
                            // account_not_activated. Matching is exact and case-sensitive. For
                            // example, {"error":"invalid_grant"} gives Invalid_credentials, while
                            // "Invalid_Grant" or any other text gives InternalServerError.
                            switch (errorBody)
                            {
                                case "invalid_request":
                                    return ErrorCode.Request_has_wrong_data;
                                case "invalid_client":
                                    return ErrorCode.Client_not_authenticated;
                                case "invalid_grant":
                                    return ErrorCode.Invalid_credentials;
                                case "unsupported_grant_type":
                                    return ErrorCode.Does_not_Support_GrantType;
                                case "account_not_activated":
                                    return ErrorCode.Account_not_activated;
                                default:
                                    return ErrorCode.InternalServerError;
                            }
                        }

                        // Reached when the JSON object parsed but had no error key, for example
                        // {"message":"x"}.
                        return ErrorCode.InternalServerError;
                    }
                    catch (Exception e)
                    {
                        // The second shape is a JSON array of ErrorResponse objects. A body that
                        // is not an array throws again, as does a null errorMessage, and the inner
                        // catch returns InternalServerError. No exception ever leaves this method.
                        try
                        {
                            var serviceResponse = JsonConvert.DeserializeObject<List<ErrorResponse>>(errorMessage);
                            // The two chargeable-alert codes are checked in a fixed order, so an
                            // array holding both returns Chargeable_Alerts_LimitReached. An empty
                            // array, or one holding only other codes, matches neither and returns
                            // InternalServerError.
                            if (serviceResponse.Any(x => x.Code == ErrorCode.Chargeable_Alerts_LimitReached))
                            {
                                return ErrorCode.Chargeable_Alerts_LimitReached;
                            }

                            if (serviceResponse.Any(x => x.Code == ErrorCode.Chargeable_Alerts_MaxAllowed))
                            {
                                return ErrorCode.Chargeable_Alerts_MaxAllowed;
                            }

                            return ErrorCode.InternalServerError;
                        }
                        catch
                        {
                            // Catches every failure of the array parse. This includes a JSON null
                            // body, which leaves serviceResponse null so that Any throws. Input
                            // that cannot be read always ends as InternalServerError.
                            return ErrorCode.InternalServerError;
                        }
                    }
            }
        }

        /// <summary>
        /// country enum converter
        /// </summary>
        /// <param name="country">Consumer facade country</param>
        /// <returns>api enum value</returns>
        public static LantaliaCountry? ConvertCountryEnumToLantaliaCountryEnum(Lantalia.DataServices.Facades.Models.Enums.Country country)
        {
            // Maps each facade country to the API country of the same name. Any value without a
            // case throws ArgumentOutOfRangeException instead of returning null, even though the
            // return type is nullable. A new facade country needs a case here and a matching case
            // in ConvertLantaliaCountryEnumToCountryEnum.
            switch (country)
            {
                case Lantalia.DataServices.Facades.Models.Enums.Country.Australia:
                    return LantaliaCountry.Australia;
                case Lantalia.DataServices.Facades.Models.Enums.Country.Belgium:
                    return LantaliaCountry.Belgium;
                case Lantalia.DataServices.Facades.Models.Enums.Country.Bulgaria:
                    return LantaliaCountry.Bulgaria;
                case Lantalia.DataServices.Facades.Models.Enums.Country.Germany:
                    return LantaliaCountry.Germany;
                case Lantalia.DataServices.Facades.Models.Enums.Country.Denmark:
                    return LantaliaCountry.Denmark;
                case Lantalia.DataServices.Facades.Models.Enums.Country.Spain:
                    return LantaliaCountry.Spain;
                case Lantalia.DataServices.Facades.Models.Enums.Country.France:
                    return LantaliaCountry.France;
                case Lantalia.DataServices.Facades.Models.Enums.Country.Croatia:
                    return LantaliaCountry.Croatia;
                case Lantalia.DataServices.Facades.Models.Enums.Country.Hungary:
                    return LantaliaCountry.Hungary;
                case Lantalia.DataServices.Facades.Models.Enums.Country.Ireland:
                    return LantaliaCountry.Ireland;
                case Lantalia.DataServices.Facades.Models.Enums.Country.Italy:
                    return LantaliaCountry.Italy;
                case Lantalia.DataServices.Facades.Models.Enums.Country.Netherlands:
                    return LantaliaCountry.Netherlands;
                case Lantalia.DataServices.Facades.Models.Enums.Country.Norway:
                    return LantaliaCountry.Norway;
                case Lantalia.DataServices.Facades.Models.Enums.Country.NewZealand:
                    return LantaliaCountry.NewZealand;
                case Lantalia.DataServices.Facades.Models.Enums.Country.Poland:
                    return LantaliaCountry.Poland;
                case Lantalia.DataServices.Facades.Models.Enums.Country.Romania:
                    return LantaliaCountry.Romania;
                case Lantalia.DataServices.Facades.Models.Enums.Country.Russia:
                    return LantaliaCountry.Russia;
                case Lantalia.DataServices.Facades.Models.Enums.Country.Slovakia:
                    return LantaliaCountry.Slovakia;
                case Lantalia.DataServices.Facades.Models.Enums.Country.Sweden:
                    return LantaliaCountry.Sweden;
                case Lantalia.DataServices.Facades.Models.Enums.Country.UnitedArabEmirates:
                    return LantaliaCountry.UnitedArabEmirates;
                case Lantalia.DataServices.Facades.Models.Enums.Country.UnitedKingdom:
                    return LantaliaCountry.UnitedKingdom;
                case Lantalia.DataServices.Facades.Models.Enums.Country.Thailand:
                    return LantaliaCountry.Thailand;
                // The China entries are separate values, one per city, and each has its own API
                // counterpart. A facade value such as ChinaBeijing therefore keeps its identity
                // and is never folded into ChinaCAD.
                case Lantalia.DataServices.Facades.Models.Enums.Country.ChinaCAD:
                    return LantaliaCountry.ChinaCAD;
                case Lantalia.DataServices.Facades.Models.Enums.Country.ChinaBeijing:
                    return LantaliaCountry.ChinaBeijing;
                case Lantalia.DataServices.Facades.Models.Enums.Country.ChinaHarbin:
                    return LantaliaCountry.ChinaHarbin;
                case Lantalia.DataServices.Facades.Models.Enums.Country.ChinaHandan:
                    return LantaliaCountry.ChinaHandan;
                case Lantalia.DataServices.Facades.Models.Enums.Country.ChinaJinan:
                    return LantaliaCountry.ChinaJinan;
                case Lantalia.DataServices.Facades.Models.Enums.Country.ChinaPuyang:
                    return LantaliaCountry.ChinaPuyang;
                case Lantalia.DataServices.Facades.Models.Enums.Country.ChinaShangHai:
                    return LantaliaCountry.ChinaShangHai;
                case Lantalia.DataServices.Facades.Models.Enums.Country.ChinaShenYang:
                    return LantaliaCountry.ChinaShenYang;
                case Lantalia.DataServices.Facades.Models.Enums.Country.ChinaTaiyuan:
                    return LantaliaCountry.ChinaTaiyuan;
                case Lantalia.DataServices.Facades.Models.Enums.Country.ChinaWeifang:
                    return LantaliaCountry.ChinaWeifang;
                case Lantalia.DataServices.Facades.Models.Enums.Country.ChinaXiAn:
                    return LantaliaCountry.ChinaXiAn;
                case Lantalia.DataServices.Facades.Models.Enums.Country.ChinaZibo:
                    return LantaliaCountry.ChinaZibo;
                case Lantalia.DataServices.Facades.Models.Enums.Country.ChinaZhengzhou:
                    return LantaliaCountry.ChinaZhengzhou;
                case Lantalia.DataServices.Facades.Models.Enums.Country.ChinaGuangZhou:
                    return LantaliaCountry.ChinaGuangZhou;
                case Lantalia.DataServices.Facades.Models.Enums.Country.ChinaShenZhen:
                    return LantaliaCountry.ChinaShenZhen;
                case Lantalia.DataServices.Facades.Models.Enums.Country.Austria:
                    return LantaliaCountry.Austria;
                case Lantalia.DataServices.Facades.Models.Enums.Country.Switzerland:
                    return LantaliaCountry.Switzerland;
                case Lantalia.DataServices.Facades.Models.Enums.Country.Finland:
                    return LantaliaCountry.Finland;
                case Lantalia.DataServices.Facades.Models.Enums.Country.Portugal:
                    return LantaliaCountry.Portugal;
                case Lantalia.DataServices.Facades.Models.Enums.Country.Luxembourg:
                    return LantaliaCountry.Luxembourg;
                case Lantalia.DataServices.Facades.Models.Enums.Country.Slovenia:
                    return LantaliaCountry.Slovenia;
                case Lantalia.DataServices.Facades.Models.Enums.Country.CzechRepublic:
                    return LantaliaCountry.CzechRepublic;
                case Lantalia.DataServices.Facades.Models.Enums.Country.Qatar:
                    return LantaliaCountry.Qatar;
                case Lantalia.DataServices.Facades.Models.Enums.Country.Oman:
                    return LantaliaCountry.Oman;
                case Lantalia.DataServices.Facades.Models.Enums.Country.Turkey:
                    return LantaliaCountry.Turkey;
                case Lantalia.DataServices.Facades.Models.Enums.Country.SaudiArabia:
                    return LantaliaCountry.SaudiArabia;
                case Lantalia.DataServices.Facades.Models.Enums.Country.Bahrain:
                    return LantaliaCountry.Bahrain;
                case Lantalia.DataServices.Facades.Models.Enums.Country.Kuwait:
                    return LantaliaCountry.Kuwait;
                case Lantalia.DataServices.Facades.Models.Enums.Country.Greece:
                    return LantaliaCountry.Greece;
                case Lantalia.DataServices.Facades.Models.Enums.Country.Indonesia:
                    return LantaliaCountry.Indonesia;
                default:
                    throw new ArgumentOutOfRangeException(nameof(country));
            }
        }

        /// <summary>
        /// Maps each facade language to the API language of the same name, except Dutch, which
        /// becomes DutchNetherlands. The return type is nullable, but no path returns null, because
        /// an unlisted language throws ArgumentOutOfRangeException.
        /// ConvertLantaliaLanguageEnumToLanguageEnum is the inverse and lists the same thirteen
        /// languages, so a new language needs a case in both.
        /// </summary>
        public static RenleTec.WebApi.Models.EMEA.Common.Enums.Language? ConvertLanguageEnumToLantaliaLanguageEnum(Lantalia.DataServices.Facades.Models.Enums.UserLanguage userLanguage)
        {
            switch (userLanguage)
            {
                case Lantalia.DataServices.Facades.Models.Enums.UserLanguage.Dutch:
                    return LantaliaLanguage.DutchNetherlands;
                case Lantalia.DataServices.Facades.Models.Enums.UserLanguage.English:
                    return LantaliaLanguage.English;
                case Lantalia.DataServices.Facades.Models.Enums.UserLanguage.French:
                    return LantaliaLanguage.French;
                case Lantalia.DataServices.Facades.Models.Enums.UserLanguage.German:
                    return LantaliaLanguage.German;
                case Lantalia.DataServices.Facades.Models.Enums.UserLanguage.Italian:
                    return LantaliaLanguage.Italian;
                case Lantalia.DataServices.Facades.Models.Enums.UserLanguage.Polish:
                    return LantaliaLanguage.Polish;
                case Lantalia.DataServices.Facades.Models.Enums.UserLanguage.SimplifiedChinese:
                    return LantaliaLanguage.SimplifiedChinese;
                case Lantalia.DataServices.Facades.Models.Enums.UserLanguage.Finnish:
                    return LantaliaLanguage.Finnish;
                case Lantalia.DataServices.Facades.Models.Enums.UserLanguage.Swedish:
                    return LantaliaLanguage.Swedish;
                case Lantalia.DataServices.Facades.Models.Enums.UserLanguage.Czech:
                    return LantaliaLanguage.Czech;
                case Lantalia.DataServices.Facades.Models.Enums.UserLanguage.Danish:
                    return LantaliaLanguage.Danish;
                case Lantalia.DataServices.Facades.Models.Enums.UserLanguage.Norwegian:
                    return LantaliaLanguage.Norwegian;
                case Lantalia.DataServices.Facades.Models.Enums.UserLanguage.Russian:
                    return LantaliaLanguage.Russian;
                default:
                    throw new System.ArgumentOutOfRangeException(nameof(userLanguage));
            }
        }

        /// <summary>
        /// This is the reverse of ConvertCountryEnumToLantaliaCountryEnum and must list the same
        /// countries. An API country with no case here throws ArgumentOutOfRangeException.
        /// </summary>
        public static Lantalia.DataServices.Facades.Models.Enums.Country ConvertLantaliaCountryEnumToCountryEnum(RenleTec.WebApi.Models.EMEA.Common.Enums.Country country)
        {
            switch (country)
            {
                case LantaliaCountry.Australia:
                    return Lantalia.DataServices.Facades.Models.Enums.Country.Australia;
                case LantaliaCountry.Belgium:
                    return Lantalia.DataServices.Facades.Models.Enums.Country.Belgium;
                case LantaliaCountry.Bulgaria:
                    return Lantalia.DataServices.Facades.Models.Enums.Country.Bulgaria;
                case LantaliaCountry.Germany:
                    return Lantalia.DataServices.Facades.Models.Enums.Country.Germany;
                case LantaliaCountry.Denmark:
                    return Lantalia.DataServices.Facades.Models.Enums.Country.Denmark;
                case LantaliaCountry.Spain:
                    return Lantalia.DataServices.Facades.Models.Enums.Country.Spain;
                case LantaliaCountry.France:
                    return Lantalia.DataServices.Facades.Models.Enums.Country.France;
                case LantaliaCountry.Croatia:
                    return Lantalia.DataServices.Facades.Models.Enums.Country.Croatia;
                case LantaliaCountry.Hungary:
                    return Lantalia.DataServices.Facades.Models.Enums.Country.Hungary;
                case LantaliaCountry.Ireland:
                    return Lantalia.DataServices.Facades.Models.Enums.Country.Ireland;
                case LantaliaCountry.Italy:
                    return Lantalia.DataServices.Facades.Models.Enums.Country.Italy;
                case LantaliaCountry.Netherlands:
                    return Lantalia.DataServices.Facades.Models.Enums.Country.Netherlands;
                case LantaliaCountry.Norway:
                    return Lantalia.DataServices.Facades.Models.Enums.Country.Norway;
                case LantaliaCountry.NewZealand:
                    return Lantalia.DataServices.Facades.Models.Enums.Country.NewZealand;
                case LantaliaCountry.Poland:
                    return Lantalia.DataServices.Facades.Models.Enums.Country.Poland;
                case LantaliaCountry.Romania:
                    return Lantalia.DataServices.Facades.Models.Enums.Country.Romania;
                case LantaliaCountry.Russia:
                    return Lantalia.DataServices.Facades.Models.Enums.Country.Russia;
                case LantaliaCountry.Slovakia:
                    return Lantalia.DataServices.Facades.Models.Enums.Country.Slovakia;
                case LantaliaCountry.Sweden:
                    return Lantalia.DataServices.Facades.Models.Enums.Country.Sweden;
                case LantaliaCountry.UnitedArabEmirates:
                    return Lantalia.DataServices.Facades.Models.Enums.Country.UnitedArabEmirates;
                case LantaliaCountry.UnitedKingdom:
                    return Lantalia.DataServices.Facades.Models.Enums.Country.UnitedKingdom;
                case LantaliaCountry.Thailand:
                    return Lantalia.DataServices.Facades.Models.Enums.Country.Thailand;
                case LantaliaCountry.ChinaCAD:
                    return Lantalia.DataServices.Facades.Models.Enums.Country.ChinaCAD;
                case LantaliaCountry.ChinaBeijing:
                    return Lantalia.DataServices.Facades.Models.Enums.Country.ChinaBeijing;
                case LantaliaCountry.ChinaHarbin:
                    return Lantalia.DataServices.Facades.Models.Enums.Country.ChinaHarbin;
                case LantaliaCountry.ChinaHandan:
                    return Lantalia.DataServices.Facades.Models.Enums.Country.ChinaHandan;
                case LantaliaCountry.ChinaJinan:
                    return Lantalia.DataServices.Facades.Models.Enums.Country.ChinaJinan;
                case LantaliaCountry.ChinaPuyang:
                    return Lantalia.DataServices.Facades.Models.Enums.Country.ChinaPuyang;
                case LantaliaCountry.ChinaShangHai:
                    return Lantalia.DataServices.Facades.Models.Enums.Country.ChinaShangHai;
                case LantaliaCountry.ChinaShenYang:
                    return Lantalia.DataServices.Facades.Models.Enums.Country.ChinaShenYang;
                case LantaliaCountry.ChinaTaiyuan:
                    return Lantalia.DataServices.Facades.Models.Enums.Country.ChinaTaiyuan;
                case LantaliaCountry.ChinaWeifang:
                    return Lantalia.DataServices.Facades.Models.Enums.Country.ChinaWeifang;
                case LantaliaCountry.ChinaXiAn:
                    return Lantalia.DataServices.Facades.Models.Enums.Country.ChinaXiAn;
                case LantaliaCountry.ChinaZibo:
                    return Lantalia.DataServices.Facades.Models.Enums.Country.ChinaZibo;
                case LantaliaCountry.ChinaZhengzhou:
                    return Lantalia.DataServices.Facades.Models.Enums.Country.ChinaZhengzhou;
                case LantaliaCountry.ChinaGuangZhou:
                    return Lantalia.DataServices.Facades.Models.Enums.Country.ChinaGuangZhou;
                case LantaliaCountry.ChinaShenZhen:
                    return Lantalia.DataServices.Facades.Models.Enums.Country.ChinaShenZhen;
                case LantaliaCountry.Austria:
                    return Lantalia.DataServices.Facades.Models.Enums.Country.Austria;
                case LantaliaCountry.Switzerland:
                    return Lantalia.DataServices.Facades.Models.Enums.Country.Switzerland;
                case LantaliaCountry.Finland:
                    return Lantalia.DataServices.Facades.Models.Enums.Country.Finland;
                case LantaliaCountry.Portugal:
                    return Lantalia.DataServices.Facades.Models.Enums.Country.Portugal;
                case LantaliaCountry.Luxembourg:
                    return Lantalia.DataServices.Facades.Models.Enums.Country.Luxembourg;
                case LantaliaCountry.Slovenia:
                    return Lantalia.DataServices.Facades.Models.Enums.Country.Slovenia;
                case LantaliaCountry.CzechRepublic:
                    return Lantalia.DataServices.Facades.Models.Enums.Country.CzechRepublic;
                case LantaliaCountry.Qatar:
                    return Lantalia.DataServices.Facades.Models.Enums.Country.Qatar;
                case LantaliaCountry.Oman:
                    return Lantalia.DataServices.Facades.Models.Enums.Country.Oman;
                case LantaliaCountry.Turkey:
                    return Lantalia.DataServices.Facades.Models.Enums.Country.Turkey;
                case LantaliaCountry.SaudiArabia:
                    return Lantalia.DataServices.Facades.Models.Enums.Country.SaudiArabia;
                case LantaliaCountry.Bahrain:
                    return Lantalia.DataServices.Facades.Models.Enums.Country.Bahrain;
                case LantaliaCountry.Kuwait:
                    return Lantalia.DataServices.Facades.Models.Enums.Country.Kuwait;
                case LantaliaCountry.Greece:
                    return Lantalia.DataServices.Facades.Models.Enums.Country.Greece;
                case LantaliaCountry.Indonesia:
                    return Lantalia.DataServices.Facades.Models.Enums.Country.Indonesia;
                default:
                    // The ArgumentOutOfRangeException(string) constructor sets only ParamName, so
                    // the exception does not carry the unmatched country value.
                    throw new ArgumentOutOfRangeException(nameof(country));
            }
        }

        /// <summary>
        /// Resolves a free-text country name by normalising it and comparing it with the name of
        /// every API country value. For example, " United Kingdom " trims to "United Kingdom",
        /// loses its space to become "UnitedKingdom", lowers to "unitedkingdom" and matches
        /// LantaliaCountry.UnitedKingdom.
        /// </summary>
        public static LantaliaCountry ConvertCountryNameToLantaliaCountry(string countryName)
        {
            // Only space characters are removed from inside the name. Hyphens, dots, inner tabs
            // and other punctuation stay, so "Czech-Republic" or "U.K." find no match. A null
            // countryName throws NullReferenceException at Trim. ToLower uses the current culture
            // on both sides of the comparison.
            string replacedCountryName = countryName.Trim().Replace(" ", string.Empty).ToLower();
            // Enum.GetValues returns the values sorted by underlying value, and the first name
            // that matches wins. Matching uses enum identifiers, so "New Zealand" works, but a
            // local spelling or an abbreviation does not.
            foreach (LantaliaCountry country in Enum.GetValues(typeof(LantaliaCountry)))
            {
                if (replacedCountryName == country.ToString().ToLower())
                {
                    return country;
                }
            }

            // An unmatched name throws rather than falling back to a default country, and the text
            // keeps the original input before normalisation.
            throw new ArgumentOutOfRangeException("Country enum value not found for country name '" + countryName + "'");
        }

        /// <summary>
        /// This is the reverse of ConvertLanguageEnumToLantaliaLanguageEnum, and DutchNetherlands maps
        /// back to Dutch. An API language with no case here throws.
        /// </summary>
        public static Lantalia.DataServices.Facades.Models.Enums.UserLanguage ConvertLantaliaLanguageEnumToLanguageEnum(RenleTec.WebApi.Models.EMEA.Common.Enums.Language language)
        {
            switch (language)
            {
                // DutchNetherlands is the only API value whose facade name differs, and the other
                // twelve keep their names. Unlike the forward method, this one returns a
                // non-nullable UserLanguage.
                case LantaliaLanguage.DutchNetherlands:
                    return Lantalia.DataServices.Facades.Models.Enums.UserLanguage.Dutch;
                case LantaliaLanguage.English:
                    return Lantalia.DataServices.Facades.Models.Enums.UserLanguage.English;
                case LantaliaLanguage.French:
                    return Lantalia.DataServices.Facades.Models.Enums.UserLanguage.French;
                case LantaliaLanguage.German:
                    return Lantalia.DataServices.Facades.Models.Enums.UserLanguage.German;
                case LantaliaLanguage.Italian:
                    return Lantalia.DataServices.Facades.Models.Enums.UserLanguage.Italian;
                case LantaliaLanguage.Polish:
                    return Lantalia.DataServices.Facades.Models.Enums.UserLanguage.Polish;
                case LantaliaLanguage.Czech:
                    return Lantalia.DataServices.Facades.Models.Enums.UserLanguage.Czech;
                case LantaliaLanguage.Danish:
                    return Lantalia.DataServices.Facades.Models.Enums.UserLanguage.Danish;
                case LantaliaLanguage.Swedish:
                    return Lantalia.DataServices.Facades.Models.Enums.UserLanguage.Swedish;
                case LantaliaLanguage.Norwegian:
                    return Lantalia.DataServices.Facades.Models.Enums.UserLanguage.Norwegian;
                case LantaliaLanguage.Finnish:
                    return Lantalia.DataServices.Facades.Models.Enums.UserLanguage.Finnish;
                case LantaliaLanguage.Russian:
                    return Lantalia.DataServices.Facades.Models.Enums.UserLanguage.Russian;
                case LantaliaLanguage.SimplifiedChinese:
                    return Lantalia.DataServices.Facades.Models.Enums.UserLanguage.SimplifiedChinese;
                default:
                    throw new System.ArgumentOutOfRangeException(nameof(language));
            }
        }


        /// <summary>
        /// Convert facade setpoint mode to Lantalia <see cref="LantaliaZoneSetPointMode"/>
        /// </summary>
        /// <param name="status">Facade setpoint status</param>
        /// <returns>Api Zone setpoint mode</returns>
        public static LantaliaZoneSetPointMode ConvertLantaliaSetPointModeToZoneSetPointMode(Lantalia.DataServices.Facades.Models.Enums.SetpointStatus status)
        {
            // The facade and API zone setpoint modes match one to one, and only
            // TemporaryOverrideNextSetPoint changes spelling, to
            // TemporaryOverrideUntilNextSetPoint. Although the method name reads the other way,
            // the input is the facade SetpointStatus and the output is the API zone mode.
            // ConvertZoneSetPointModeToLantaliaSetPointMode undoes this mapping exactly, so a
            // round trip returns the starting value.
            switch (status)
            {
                case Lantalia.DataServices.Facades.Models.Enums.SetpointStatus.FollowSchedule:
                    return LantaliaZoneSetPointMode.FollowingSchedule;
                case Lantalia.DataServices.Facades.Models.Enums.SetpointStatus.PermanentOverride:
                    return LantaliaZoneSetPointMode.PermanentOverride;
                case Lantalia.DataServices.Facades.Models.Enums.SetpointStatus.TemporaryOverride:
                    return LantaliaZoneSetPointMode.TemporaryOverride;
                case Lantalia.DataServices.Facades.Models.Enums.SetpointStatus.TemporaryOverrideNextSetPoint:
                    return LantaliaZoneSetPointMode.TemporaryOverrideUntilNextSetPoint;
                default:
                    // The exception is named after the enum type rather than the parameter, and it
                    // does not include the unmatched value.
                    throw new ArgumentOutOfRangeException(nameof(Lantalia.DataServices.Facades.Models.Enums.SetpointStatus));
            }
        }

        /// <summary>
        /// Convert Lantalia <see cref="LantaliaZoneSetPointMode"/> to facade setpoint mode
        /// </summary>
        /// <param name="status">Setpoint mode for Api</param>
        /// <returns>facade Zone setpoint mode</returns>
        public static Lantalia.DataServices.Facades.Models.Enums.SetpointStatus ConvertZoneSetPointModeToLantaliaSetPointMode(RenleTec.WebApi.Models.EMEA.TemperatureZone.Enums.TemperatureZoneSetpointMode status)
        {
            // Runs the mapping of ConvertLantaliaSetPointModeToZoneSetPointMode backwards, from
            // API zone mode to facade SetpointStatus. An API mode outside these four throws.
            switch (status)
            {
                case LantaliaZoneSetPointMode.FollowingSchedule:
                    return Lantalia.DataServices.Facades.Models.Enums.SetpointStatus.FollowSchedule;
                case LantaliaZoneSetPointMode.PermanentOverride:
                    return Lantalia.DataServices.Facades.Models.Enums.SetpointStatus.PermanentOverride;
                case LantaliaZoneSetPointMode.TemporaryOverride:
                    return Lantalia.DataServices.Facades.Models.Enums.SetpointStatus.TemporaryOverride;
                case LantaliaZoneSetPointMode.TemporaryOverrideUntilNextSetPoint:
                    return Lantalia.DataServices.Facades.Models.Enums.SetpointStatus.TemporaryOverrideNextSetPoint;
                default:
                    throw new ArgumentOutOfRangeException(nameof(RenleTec.WebApi.Models.EMEA.TemperatureZone.Enums.TemperatureZoneSetpointMode));
            }
        }

        /// <summary>
        /// Convert Thermostat mode to Dhw status
        /// </summary>
        /// <param name="thermostatMode">Facade thermostat mode</param>
        /// <returns>Dhw Status for Api</returns>
        public static LantaliaDomesticHotWaterStatus ConvertThermostatModeToLantaliaDhwSetPointMode(Lantalia.DataServices.Facades.Models.Enums.ThermostatMode thermostatMode)
        {
            // Only Off and On have cases, and any other facade thermostat mode throws
            // ArgumentOutOfRangeException. The output is an on/off hot-water state, not a setpoint
            // mode as the method name suggests.
            switch (thermostatMode)
            {
                case Lantalia.DataServices.Facades.Models.Enums.ThermostatMode.Off:
                    return LantaliaDomesticHotWaterStatus.Off;
                case Lantalia.DataServices.Facades.Models.Enums.ThermostatMode.On:
                    return LantaliaDomesticHotWaterStatus.On;
                default:
                    throw new ArgumentOutOfRangeException(nameof(Lantalia.DataServices.Facades.Models.Enums.ThermostatMode));
            }
        }

        /// <summary>
        /// Convert Dhw status to Thermostat mode
        /// </summary>
        /// <param name="dhwState">Dhw Status for Api</param>
        /// <returns>Facade thermostat mode</returns>
        public static Lantalia.DataServices.Facades.Models.Enums.ThermostatMode ConvertDhwSetPointModeToThermostatMode(LantaliaDomesticHotWaterStatus dhwState)
        {
            // This is the inverse of ConvertThermostatModeToLantaliaDhwSetPointMode. Any other
            // hot-water state throws.
            switch (dhwState)
            {
                case LantaliaDomesticHotWaterStatus.Off:
                    return Lantalia.DataServices.Facades.Models.Enums.ThermostatMode.Off;
                case LantaliaDomesticHotWaterStatus.On:
                    return Lantalia.DataServices.Facades.Models.Enums.ThermostatMode.On;
                default:
                    throw new ArgumentOutOfRangeException(nameof(dhwState));
            }
        }

        /// <summary>
        /// Convert Facade Setpoint mode to Dhw setpoint mode
        /// </summary>
        /// <param name="status">Facade setpoint status</param>
        /// <returns>Api Dhw SetPoint mode</returns>
        public static LantaliaDhwSetpointMode ConvertSetPointStatusToLantaliaDhwSetPointMode(Lantalia.DataServices.Facades.Models.Enums.SetpointStatus status)
        {
            // FollowSchedule has no API value of the same name and is sent as
            // TemporaryOverrideUntilNextSchedule. TemporaryOverrideNextSetPoint has no case here
            // and throws, although the zone converter accepts it. A zone setpoint status therefore
            // cannot always be passed through for hot water.
            switch (status)
            {
                case Lantalia.DataServices.Facades.Models.Enums.SetpointStatus.FollowSchedule:
                    return LantaliaDhwSetpointMode.TemporaryOverrideUntilNextSchedule;
                case Lantalia.DataServices.Facades.Models.Enums.SetpointStatus.PermanentOverride:
                    return LantaliaDhwSetpointMode.PermanentOverride;
                case Lantalia.DataServices.Facades.Models.Enums.SetpointStatus.TemporaryOverride:
                    return LantaliaDhwSetpointMode.TemporaryOverride;
                default:
                    throw new ArgumentOutOfRangeException(nameof(Lantalia.DataServices.Facades.Models.Enums.SetpointStatus));
            }
        }

        /// <summary>
        /// Convert Dhw setpoint mode to Facade Setpoint mode
        /// </summary>
        /// <param name="setpointMode">Api Dhw setpoint</param>
        /// <returns>Facade setpoint status</returns>
        public static Lantalia.DataServices.Facades.Models.Enums.SetpointStatus ConvertLantaliaSetPointStatusToDhwSetPointMode(LantaliaDhwSetpointMode setpointMode)
        {
            // Despite its name, this is the inverse of
            // ConvertSetPointStatusToLantaliaDhwSetPointMode, and it reads
            // TemporaryOverrideUntilNextSchedule back as FollowSchedule. With these three cases, a
            // round trip through both methods returns the starting value, and any other hot-water
            // mode throws.
            switch (setpointMode)
            {
                case LantaliaDhwSetpointMode.TemporaryOverrideUntilNextSchedule:
                    return Lantalia.DataServices.Facades.Models.Enums.SetpointStatus.FollowSchedule;
                case LantaliaDhwSetpointMode.PermanentOverride:
                    return Lantalia.DataServices.Facades.Models.Enums.SetpointStatus.PermanentOverride;
                case LantaliaDhwSetpointMode.TemporaryOverride:
                    return Lantalia.DataServices.Facades.Models.Enums.SetpointStatus.TemporaryOverride;
                default:
                    throw new ArgumentOutOfRangeException(nameof(RenleTec.WebApi.Models.EMEA.DomesticHotWater.Enums.DomesticHotWaterSetpointMode));
            }
        }

        /// <summary>
        /// Convert system mode to it's corresponding <see cref="QuickActionType"/>
        /// </summary>
        /// <param name="systemMode">System mode as consumed by the Lantalia Api</param>
        /// <returns>Facade System Execute Quick action type</returns>
        public static Lantalia.DataServices.Facades.Models.Enums.QuickActionType ConvertLantaliaSystemModeToQuickActionType(LantaliaSystemMode systemMode)
        {
            // Maps each API system mode to the quick action of the same name. Fifteen modes have
            // cases and any other throws. CustomMode and Custom are distinct values on both sides
            // and stay separate.
            switch (systemMode)
            {
                case LantaliaSystemMode.AutoWithEco:
                    return Lantalia.DataServices.Facades.Models.Enums.QuickActionType.AutoWithEco;
                case LantaliaSystemMode.AutoWithReset:
                    return Lantalia.DataServices.Facades.Models.Enums.QuickActionType.AutoWithReset;
                case LantaliaSystemMode.Away:
                    return Lantalia.DataServices.Facades.Models.Enums.QuickActionType.Away;
                case LantaliaSystemMode.HolidayMode:
                    return Lantalia.DataServices.Facades.Models.Enums.QuickActionType.HolidayMode;
                case LantaliaSystemMode.Heat:
                    return Lantalia.DataServices.Facades.Models.Enums.QuickActionType.Heat;
                case LantaliaSystemMode.Off:
                    return Lantalia.DataServices.Facades.Models.Enums.QuickActionType.Off;
                case LantaliaSystemMode.CustomMode:
                    return Lantalia.DataServices.Facades.Models.Enums.QuickActionType.CustomMode;
                case LantaliaSystemMode.EmergencyHeat:
                    return Lantalia.DataServices.Facades.Models.Enums.QuickActionType.EmergencyHeat;
                case LantaliaSystemMode.Cool:
                    return Lantalia.DataServices.Facades.Models.Enums.QuickActionType.Cool;
                case LantaliaSystemMode.HeatWithEco:
                    return Lantalia.DataServices.Facades.Models.Enums.QuickActionType.HeatWithEco;
                case LantaliaSystemMode.Auto:
                    return Lantalia.DataServices.Facades.Models.Enums.QuickActionType.Auto;
                case LantaliaSystemMode.Eco:
                    return Lantalia.DataServices.Facades.Models.Enums.QuickActionType.Eco;
                case LantaliaSystemMode.DayOff:
                    return Lantalia.DataServices.Facades.Models.Enums.QuickActionType.DayOff;
                case LantaliaSystemMode.HeatingOff:
                    return Lantalia.DataServices.Facades.Models.Enums.QuickActionType.HeatingOff;
                case LantaliaSystemMode.Custom:
                    return Lantalia.DataServices.Facades.Models.Enums.QuickActionType.Custom;
                default:
                    throw new ArgumentOutOfRangeException(nameof(systemMode));
            }
        }

        /// <summary>
        /// Convert <see cref="QuickActionType"/> to its corresponding system mode
        /// </summary>
        /// <param name="quickActionType">System execute quick action</param>
        /// <returns>Api system mode</returns>
        public static LantaliaSystemMode ConvertLantaliaSystemModeToQuickActionType(Lantalia.DataServices.Facades.Models.Enums.QuickActionType quickActionType)
        {
            // This overload shares the previous method's name but goes the other way, from quick
            // action to API system mode, and the parameter type selects it. It has fourteen cases.
            // QuickActionType.CustomMode, which the other overload can return, has no case and
            // throws, so a round trip through both works for every mode except CustomMode.
            switch (quickActionType)
            {
                case Lantalia.DataServices.Facades.Models.Enums.QuickActionType.AutoWithEco:
                    return LantaliaSystemMode.AutoWithEco;
                case Lantalia.DataServices.Facades.Models.Enums.QuickActionType.AutoWithReset:
                    return LantaliaSystemMode.AutoWithReset;
                case Lantalia.DataServices.Facades.Models.Enums.QuickActionType.Away:
                    return LantaliaSystemMode.Away;
                case Lantalia.DataServices.Facades.Models.Enums.QuickActionType.HolidayMode:
                    return LantaliaSystemMode.HolidayMode;
                case Lantalia.DataServices.Facades.Models.Enums.QuickActionType.Heat:
                    return LantaliaSystemMode.Heat;
                case Lantalia.DataServices.Facades.Models.Enums.QuickActionType.Off:
                    return LantaliaSystemMode.Off;
                case Lantalia.DataServices.Facades.Models.Enums.QuickActionType.Custom:
                    return LantaliaSystemMode.Custom;
                case Lantalia.DataServices.Facades.Models.Enums.QuickActionType.EmergencyHeat:
                    return LantaliaSystemMode.EmergencyHeat;
                case Lantalia.DataServices.Facades.Models.Enums.QuickActionType.Cool:
                    return LantaliaSystemMode.Cool;
                case Lantalia.DataServices.Facades.Models.Enums.QuickActionType.HeatWithEco:
                    return LantaliaSystemMode.HeatWithEco;
                case Lantalia.DataServices.Facades.Models.Enums.QuickActionType.Auto:
                    return LantaliaSystemMode.Auto;
                case Lantalia.DataServices.Facades.Models.Enums.QuickActionType.Eco:
                    return LantaliaSystemMode.Eco;
                case Lantalia.DataServices.Facades.Models.Enums.QuickActionType.DayOff:
                    return LantaliaSystemMode.DayOff;
                case Lantalia.DataServices.Facades.Models.Enums.QuickActionType.HeatingOff:
                    return LantaliaSystemMode.HeatingOff;
                default:
                    throw new ArgumentOutOfRangeException(nameof(quickActionType));

            }
        }

        /// <summary>
        /// Method to convert Lantalia Temperature zone Fan mode to <see cref="Lantalia.DataServices.Facades.Models.Enums.FanMode"/>
        /// </summary>
        /// <param name="fanMode">Lantalia zone fan mode</param>
        /// <returns>Facade fan mode</returns>
        public static Lantalia.DataServices.Facades.Models.Enums.FanMode ConvertLantaliaTemperatureZoneFanMode(LantaliaZoneFanMode fanMode)
        {
            // API On becomes facade Circulation, and the other three keep their names. The
            // overload below reverses this, and the two
            // ConvertNullableLantaliaTemperatureZoneFanMode overloads wrap both for nullable
            // input.
            switch (fanMode)
            {
                case LantaliaZoneFanMode.Auto:
                    return Lantalia.DataServices.Facades.Models.Enums.FanMode.Auto;
                case LantaliaZoneFanMode.AutoWithCirculation:
                    return Lantalia.DataServices.Facades.Models.Enums.FanMode.AutoWithCirculation;
                case LantaliaZoneFanMode.On:
                    return Lantalia.DataServices.Facades.Models.Enums.FanMode.Circulation;
                case LantaliaZoneFanMode.FollowSchedule:
                    return Lantalia.DataServices.Facades.Models.Enums.FanMode.FollowSchedule;
                default:

                    throw new System.ArgumentOutOfRangeException(nameof(fanMode));
            }
        }

        /// <summary>
        /// Method to convert <see cref="Lantalia.DataServices.Facades.Models.Enums.FanMode"/> to <see cref="LantaliaZoneFanMode"/>
        /// </summary>
        /// <param name="fanMode">Facade fan mode</param>
        /// <returns>Lantalia zone fan mode</returns>
        public static LantaliaZoneFanMode ConvertLantaliaTemperatureZoneFanMode(Lantalia.DataServices.Facades.Models.Enums.FanMode fanMode)
        {
            // Selected by the facade FanMode parameter type, and it sends Circulation as On. Any
            // facade fan mode outside these four throws, whereas ConvertFanModeToLantaliaFanMode
            // returns null for it.
            switch (fanMode)
            {
                case Lantalia.DataServices.Facades.Models.Enums.FanMode.Auto:
                    return LantaliaZoneFanMode.Auto;
                case Lantalia.DataServices.Facades.Models.Enums.FanMode.AutoWithCirculation:
                    return LantaliaZoneFanMode.AutoWithCirculation;
                case Lantalia.DataServices.Facades.Models.Enums.FanMode.Circulation:
                    return LantaliaZoneFanMode.On;
                case Lantalia.DataServices.Facades.Models.Enums.FanMode.FollowSchedule:
                    return LantaliaZoneFanMode.FollowSchedule;
                default:

                    throw new ArgumentOutOfRangeException(nameof(fanMode));
            }
        }

        /// <summary>
        /// Method to convert Lantalia Temperature zone Fan mode to <see cref="Lantalia.DataServices.Facades.Models.Enums.FanMode"/>
        /// </summary>
        /// <param name="temperatureZoneFanMode">Lantalia Zone Fan mode</param>
        /// <returns>Facade fan mode</returns>
        public static Lantalia.DataServices.Facades.Models.Enums.FanMode? ConvertNullableLantaliaTemperatureZoneFanMode(LantaliaZoneFanMode? temperatureZoneFanMode)
        {
            // Null passes through as null. A present value goes to the throwing converter, so an
            // unknown mode still raises ArgumentOutOfRangeException rather than becoming null.
            if (temperatureZoneFanMode == null)
            {
                return null;
            }

            // Value has type LantaliaZoneFanMode, so overload resolution picks the API-to-facade
            // converter and not this nullable method.
            return ConvertLantaliaTemperatureZoneFanMode(temperatureZoneFanMode.Value);
        }

        /// <summary>
        /// Method to convert <see cref="Lantalia.DataServices.Facades.Models.Enums.FanMode"/> to <see cref="LantaliaZoneFanMode"/>
        /// </summary>
        /// <param name="fanMode">Facade fan mode</param>
        /// <returns>Lantalia zone fan mode</returns>
        public static LantaliaZoneFanMode? ConvertNullableLantaliaTemperatureZoneFanMode(Lantalia.DataServices.Facades.Models.Enums.FanMode? fanMode)
        {
            // Follows the same pattern as the overload above, in the facade-to-API direction: null
            // in gives null out, and an unknown value throws.
            if (fanMode == null)
            {
                return null;
            }

            // fanMode.Value is a facade FanMode, so this call resolves to the facade-to-API
            // overload.
            return ConvertLantaliaTemperatureZoneFanMode(fanMode.Value);
        }

        /// <summary>
        /// Method to convert Lantalia <see cref="LantaliaDayOfWeek"/> to .Net <see cref="System.DayOfWeek"/>
        /// </summary>
        /// <param name="dayOfWeek">Week day</param>
        /// <returns>.Net week day</returns>
        public static System.DayOfWeek ConvertLantaliaDayOfWeekToDayOfWeek(LantaliaDayOfWeek dayOfWeek)
        {
            // Maps days name for name between the API day enum and System.DayOfWeek. Matching is
            // by case label, so the two enums need not share numbering, and System.DayOfWeek
            // starting at Sunday does not matter here.
            switch (dayOfWeek)
            {
                case LantaliaDayOfWeek.Monday:
                    return System.DayOfWeek.Monday;
                case LantaliaDayOfWeek.Tuesday:
                    return System.DayOfWeek.Tuesday;
                case LantaliaDayOfWeek.Wednesday:
                    return System.DayOfWeek.Wednesday;
                case LantaliaDayOfWeek.Thursday:
                    return System.DayOfWeek.Thursday;
                case LantaliaDayOfWeek.Friday:
                    return System.DayOfWeek.Friday;
                case LantaliaDayOfWeek.Saturday:
                    return System.DayOfWeek.Saturday;
                case LantaliaDayOfWeek.Sunday:
                    return System.DayOfWeek.Sunday;
                default:
                    throw new ArgumentOutOfRangeException(nameof(dayOfWeek));
            }
        }

        /// <summary>
        /// Method to convert .Net <see cref="System.DayOfWeek"/> to Lantalia DayOfWeek
        /// </summary>
        /// <param name="dayOfWeek">Dotnet day of week</param>
        /// <returns>Returns Lantalia <see cref="LantaliaDayOfWeek"/></returns>
        public static LantaliaDayOfWeek ConvertDayOfWeekToLantaliaDayOfWeek(System.DayOfWeek dayOfWeek)
        {
            // This is the inverse of ConvertLantaliaDayOfWeekToDayOfWeek. A cast integer outside 0 to 6
            // throws.
            switch (dayOfWeek)
            {
                case System.DayOfWeek.Monday:
                    return LantaliaDayOfWeek.Monday;
                case System.DayOfWeek.Tuesday:
                    return LantaliaDayOfWeek.Tuesday;
                case System.DayOfWeek.Wednesday:
                    return LantaliaDayOfWeek.Wednesday;
                case System.DayOfWeek.Thursday:
                    return LantaliaDayOfWeek.Thursday;
                case System.DayOfWeek.Friday:
                    return LantaliaDayOfWeek.Friday;
                case System.DayOfWeek.Saturday:
                    return LantaliaDayOfWeek.Saturday;
                case System.DayOfWeek.Sunday:
                    return LantaliaDayOfWeek.Sunday;
                default:
                    throw new ArgumentOutOfRangeException(nameof(dayOfWeek));
            }
        }

        /// <summary>
        /// Method to shift a .net <see cref="System.DayOfWeek"/> to the following day for the Api, based on Monday start
        /// </summary>
        /// <param name="dayOfWeek">.net <see cref="System.DayOfWeek"/></param>
        /// <returns>Api WeekDay <see cref="System.DayOfWeek"/></returns>
        public static System.DayOfWeek ConvertDayOfWeekForApi(System.DayOfWeek dayOfWeek)
        {
            // Each day moves forward by one, and Sunday wraps to Monday. For example, Saturday
            // gives Sunday and Sunday gives Monday. The result is still a System.DayOfWeek, so it
            // can go on to ConvertDayOfWeekToLantaliaDayOfWeek when the API enum is needed.
            // Calling this twice shifts by two days, and an integer outside 0 to 6 cast to
            // DayOfWeek throws.
            switch (dayOfWeek)
            {
                case System.DayOfWeek.Monday:
                    return System.DayOfWeek.Tuesday;
                case System.DayOfWeek.Tuesday:
                    return System.DayOfWeek.Wednesday;
                case System.DayOfWeek.Wednesday:
                    return System.DayOfWeek.Thursday;
                case System.DayOfWeek.Thursday:
                    return System.DayOfWeek.Friday;
                case System.DayOfWeek.Friday:
                    return System.DayOfWeek.Saturday;
                case System.DayOfWeek.Saturday:
                    return System.DayOfWeek.Sunday;
                case System.DayOfWeek.Sunday:
                    return System.DayOfWeek.Monday;
                default:
                    throw new ArgumentOutOfRangeException(nameof(dayOfWeek));
            }
        }

        /// <summary>
        /// Classifies a gateway into a facade HeatingSystemType from its installation info. A null
        /// or empty system list counts as a radiator-valve system. gatewayInstallationInfoResponse
        /// itself must not be null, because its property is read before any check.
        /// </summary>
        public static Lantalia.DataServices.Facades.Models.Enums.HeatingSystemType GetSystemTypeFromGateway(GatewayInstallationInfoResponse gatewayInstallationInfoResponse)
        {
            if (gatewayInstallationInfoResponse.TemperatureControlSystems == null ||
                !gatewayInstallationInfoResponse.TemperatureControlSystems.Any())
            {
                return Lantalia.DataServices.Facades.Models.Enums.HeatingSystemType.HeatingRadiatorValves;
            }

            // Index 0 is the only system read, and any further systems in the list do not affect
            // the result.
            var temperatureControlSystemInstallationInfoResponse =
                gatewayInstallationInfoResponse.TemperatureControlSystems[0];

            // Model types are grouped: two map to RAC930, three to Evohome, nine to EvohomeTouch
            // and one to Specifit. BDR_THERM_UNKNOWN_DHW and every unlisted model read more data
            // before deciding.
            switch (temperatureControlSystemInstallationInfoResponse.ModelType)
            {
                case LantaliaSystemModelType.ATC_931_NET21:
                case LantaliaSystemModelType.ATC_931_RF2_NET21:
                    return Lantalia.DataServices.Facades.Models.Enums.HeatingSystemType.RAC930;
                case LantaliaSystemModelType.DTS92:
                case LantaliaSystemModelType.ATC_932_V8_NET21:
                case LantaliaSystemModelType.ATC_932_V8_RF2_NET21:
                    return Lantalia.DataServices.Facades.Models.Enums.HeatingSystemType.Evohome;
                case LantaliaSystemModelType.BDR_THERM_UNKNOWN_DHW:
                    // For this model, the number of allowed system modes decides. Exactly 4 gives
                    // EvohomeChillerZone, and any other count, such as 3 or 5, gives
                    // EvohomeHotwaterAndZone. Count() is the LINQ extension, so a null
                    // AllowedSystemModes throws ArgumentNullException.
                    if (temperatureControlSystemInstallationInfoResponse.AllowedSystemModes.Count() != 4)
                    {
                        return Lantalia.DataServices.Facades.Models.Enums.HeatingSystemType.EvohomeHotwaterAndZone;
                    }

                    return Lantalia.DataServices.Facades.Models.Enums.HeatingSystemType.EvohomeChillerZone;
                case LantaliaSystemModelType.Sundial_RF_BroadcastOnly:
                    return Lantalia.DataServices.Facades.Models.Enums.HeatingSystemType.Specifit;
                case LantaliaSystemModelType.EvoTouchSTRFGateway_2020:
                case LantaliaSystemModelType.LeopardWebTouch:
                case LantaliaSystemModelType.EvoTouchSTRFGateway_2020Alternate:
                case LantaliaSystemModelType.EvoTouchSTRF:
                case LantaliaSystemModelType.EvoTouchSTR_Beecham:
                case LantaliaSystemModelType.EvoTouch_SCB:
                case LantaliaSystemModelType.HCC_Special_with_non_evolution_zones:
                case LantaliaSystemModelType.HCC_Special_with_non_evolution_zones_v2:
                case LantaliaSystemModelType.RTC_TPI_with_UK_scheduling_with_graphic:
                    return Lantalia.DataServices.Facades.Models.Enums.HeatingSystemType.EvohomeTouch;
                default:
                    // An unlisted system model is resolved through its first zone, so Zones must
                    // be non-null and hold at least one entry, or this line throws. The zone's
                    // ModelType is cast to the system model enum before the comparison, so the
                    // check matches on the underlying numeric value.
                    var temperatureControlSystemDevice = temperatureControlSystemInstallationInfoResponse.Zones[0];
                    if ((LantaliaSystemModelType)temperatureControlSystemDevice.ModelType == LantaliaSystemModelType.RTC_TPI_MWL2100)
                    {
                        return Lantalia.DataServices.Facades.Models.Enums.HeatingSystemType.EvohomeHotwaterAndZone;
                    }

                    // Every unlisted system model whose first zone is not RTC_TPI_MWL2100 ends
                    // here, with the same result as a gateway that has no systems.
                    return Lantalia.DataServices.Facades.Models.Enums.HeatingSystemType.HeatingRadiatorValves;
            }
        }

        /// <summary>
        /// This gives the same mapping as ConvertNullableLantaliaTemperatureZoneFanMode, but an unknown
        /// value returns null instead of throwing. Callers cannot tell an unknown mode from an
        /// absent one.
        /// </summary>
        public static Lantalia.DataServices.Facades.Models.Enums.FanMode? ConvertLantaliaFanModeToFanMode(LantaliaZoneFanMode? fanMode)
        {
            if (fanMode == null)
            {
                return null;
            }

            // The four cases match ConvertLantaliaTemperatureZoneFanMode, including On to
            // Circulation, so the two methods agree on every known value.
            switch (fanMode.Value)
            {
                case LantaliaZoneFanMode.Auto:
                    return Lantalia.DataServices.Facades.Models.Enums.FanMode.Auto;
                case LantaliaZoneFanMode.AutoWithCirculation:
                    return Lantalia.DataServices.Facades.Models.Enums.FanMode.AutoWithCirculation;
                case LantaliaZoneFanMode.FollowSchedule:
                    return Lantalia.DataServices.Facades.Models.Enums.FanMode.FollowSchedule;
                case LantaliaZoneFanMode.On:
                    return Lantalia.DataServices.Facades.Models.Enums.FanMode.Circulation;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Converts a nullable facade fan mode to the API. Null gives null, and the four known
        /// modes map as in the throwing overload, with Circulation sent as On. Any other value also
        /// gives null, so a caller cannot tell an unknown mode from an absent one.
        /// </summary>
        public static LantaliaZoneFanMode? ConvertFanModeToLantaliaFanMode(Lantalia.DataServices.Facades.Models.Enums.FanMode? fanMode)
        {
            if (fanMode == null)
            {
                return null;
            }

            switch (fanMode.Value)
            {
                case Lantalia.DataServices.Facades.Models.Enums.FanMode.Auto:
                    return LantaliaZoneFanMode.Auto;
                case Lantalia.DataServices.Facades.Models.Enums.FanMode.AutoWithCirculation:
                    return LantaliaZoneFanMode.AutoWithCirculation;
                case Lantalia.DataServices.Facades.Models.Enums.FanMode.Circulation:
                    return LantaliaZoneFanMode.On;
                case Lantalia.DataServices.Facades.Models.Enums.FanMode.FollowSchedule:
                    return LantaliaZoneFanMode.FollowSchedule;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Chooses a location view from the heating system type. EvohomeTouch, Specifit, RAC930 and
        /// Evohome get ListView. Every other type gets ThermostatView, including
        /// HeatingRadiatorValves, EvohomeHotwaterAndZone and EvohomeChillerZone from
        /// GetSystemTypeFromGateway. No value throws, so a system type added to the enum gets
        /// ThermostatView unless it is added to the first group.
        /// </summary>
        public static Lantalia.DataServices.Facades.Models.Enums.LocationViewType GetLocationViewTypeFromHeatSystemType(Lantalia.DataServices.Facades.Models.Enums.HeatingSystemType systemType)
        {
            switch (systemType)
            {
                case Lantalia.DataServices.Facades.Models.Enums.HeatingSystemType.EvohomeTouch:
                case Lantalia.DataServices.Facades.Models.Enums.HeatingSystemType.Specifit:
                case Lantalia.DataServices.Facades.Models.Enums.HeatingSystemType.RAC930:
                case Lantalia.DataServices.Facades.Models.Enums.HeatingSystemType.Evohome:
                    return Lantalia.DataServices.Facades.Models.Enums.LocationViewType.ListView;
                default:
                    return Lantalia.DataServices.Facades.Models.Enums.LocationViewType.ThermostatView;
            }
        }
        #endregion
    }
}
