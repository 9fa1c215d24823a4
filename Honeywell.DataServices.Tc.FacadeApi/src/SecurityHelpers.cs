/*
 * Static lookups that map outside values onto this code's enums and strings: an equipment-type key
 * onto a SecurityDeviceType, an HTTP status code plus error body onto an ErrorCode, and a Language
 * value onto a locale string. Each falls back to a fixed value when nothing matches: Unknown,
 * ApiServiceError or "en". None of them keep state, so they can be called in any order.
 */
using Honeywell.DataServices.Common.Facades.Models;
using Honeywell.DataServices.Tc.Facade.Models.Panel.Enum;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using RenleTec.WebApi.Models.EMEA.Common.Enums;

namespace Honeywell.DataServices.Tc.FacadeApi
{
    public static class SecurityHelpers
    {
        /// <summary>
        /// Matching ignores case because the key is lowered with the invariant culture first, so
        /// "Home.Equipment.Type.Panel" yields Panel.
        /// </summary>
        public static SecurityDeviceType GetDeviceTypeFromComNameKey(string comNameKey)
        {
            switch (comNameKey.ToLowerInvariant())
            {
                case "home.equipment.type.camir": //CAMIR
                    return SecurityDeviceType.Camera;
                case "home.equipment.type.keyfob": //KEYFOB
                    return SecurityDeviceType.KeyFob;
                case "home.equipment.type.panel": //PANEL
                    return SecurityDeviceType.Panel;
                case "home.equipment.type.doorlock": //DOORLOCK
                    return SecurityDeviceType.DoorLock;
                case "home.equipment.type.motionsensor": //MOTIONSENSOR
                    return SecurityDeviceType.MotionSensor;
                case "home.equipment.type.doorcontact": //DOORCONTACT
                    return SecurityDeviceType.DoorContact;
                case "home.equipment.type.sim": //SIM
                    return SecurityDeviceType.Sim;
                case "home.equipment.type.smokesensor": //SMOKESENSOR
                    return SecurityDeviceType.SmokeSensor;
                case "home.equipment.type.gassensor": //GASSENSOR
                    return SecurityDeviceType.GasSensor;
                case "home.equipment.type.keypad": //KEYPAD
                    return SecurityDeviceType.KeyPad;
                case "home.equipment.type.site": //SITE
                    return SecurityDeviceType.Site;
                case "home.equipment.type.smartplug": //SMARTPLUG
                    return SecurityDeviceType.SmartPlug;
                case "home.equipment.type.ppack": //PPACK
                    return SecurityDeviceType.PPack;
                case "home.equipment.type.tag": //TAG
                    return SecurityDeviceType.Tag;
                case "home.equipment.type.temperaturefloodsensor": //TEMPERATUREFLOODSENSOR
                    return SecurityDeviceType.TemperatureFloodSensor;
                case "home.equipment.type.shk": //SHK
                    return SecurityDeviceType.Shk;
                case "home.equipment.type.siren": //SIREN
                    return SecurityDeviceType.Siren;
                // Two keys lead to MotionSensor: this one and "home.equipment.type.motionsensor".
                case "home.equipment.type.irvpi": //IRVPI
                    return SecurityDeviceType.MotionSensor;
                case "home.equipment.type.glassbreaksensor": //GLASSBREAKSENSOR
                    return SecurityDeviceType.GlassBreakSensor;
                case "home.equipment.type.sucre": //sucre - Smartcare Medical Device
                    return SecurityDeviceType.SmartCare;
                // Any key not listed returns Unknown rather than throwing.
                default:
                    return SecurityDeviceType.Unknown;
            }
        }

        /// <summary>
        /// Known status codes are mapped first without reading the message. Otherwise the message
        /// is parsed as a JSON object of strings, then as a JSON array of ErrorResponse.
        /// ApiServiceError is the fallback at every step.
        /// </summary>
        public static ErrorCode GetBasicErrorCodes(int statusCode, string errorMessage = null)
        {
            switch (statusCode)
            {
                case 429:
                    return ErrorCode.RateLimitExceeded;
                case 503:
                    return ErrorCode.ApiServiceUnavailable;
                case 418:
                    return ErrorCode.ApiServiceDeclined;
                case 409:
                    return ErrorCode.DeviceRequestConflict;
                case 404:
                    return ErrorCode.InputParametersOutOfRange;
                case 406:
                    return ErrorCode.HttpAccessIssues;
                case 408:
                    return ErrorCode.ConnectionTimeout;
                case 401:
                    return ErrorCode.ApiServiceAuthenticationAuthorisationError;
                // A 403 is split by its message text. A body containing "LatestEulaNotAccepted"
                // gives EulaVersionNotAccepted. Anything else, including a null or empty message,
                // gives AccessTokenExpired.
                case 403:
                    if (!string.IsNullOrEmpty(errorMessage) && errorMessage.Contains("LatestEulaNotAccepted"))
                    {
                        return ErrorCode.EulaVersionNotAccepted;
                    }
                    else
                    {
                        return ErrorCode.AccessTokenExpired;
                    }
            }

            // Status codes not in the switch, such as 400 or 500, fall through to the body parsing
            // here.
            try
            {
                // A body that is not a flat JSON object, such as a JSON array, makes this throw
                // and lands in the catch below, which tries the array form.
                var result = JsonConvert.DeserializeObject<Dictionary<string, string>>(errorMessage);

                // Check if the error is returned in parameters like { "error": "invalid_request", "error_description": "The refresh_token field is required."}
                if (result.ContainsKey("error") && result.TryGetValue("error", out var errorCodeInResponse))
                {
                    // For example, status 400 with
                    // {"error":"invalid_grant","error_description":"Bad credentials"} returns
                    // InvalidUserCredentials, while an unlisted error value such as "server_error"
                    // returns ApiServiceError.
                    switch (errorCodeInResponse)
                    {
                        case "invalid_request":
                            return ErrorCode.MissingRequestParameter;
                        case "invalid_client":
                            return ErrorCode.InvalidClientDetails;
                        case "invalid_grant":
                            return ErrorCode.InvalidUserCredentials;
                        case "unsupported_grant_type":
                            return ErrorCode.UnsupportedGrantType;
                        case "account_not_activated":
                            return ErrorCode.NotOTPActivated;
                        default:
                            return ErrorCode.ApiServiceError;
                    }
                }

                // A valid JSON object without an "error" key also ends as ApiServiceError.
                return ErrorCode.ApiServiceError;
            }
            catch (Exception ex)
            {
                try
                {
                    var resultFromArray = JsonConvert.DeserializeObject<List<ErrorResponse>>(errorMessage);
                    // EmailNotVerified is checked before NotCreatedTempUser, so an array holding
                    // both codes yields EmailNotVerified.
                    if (resultFromArray.Any(x => x.Code == ErrorCode.EmailNotVerified))
                    {
                        return ErrorCode.EmailNotVerified;
                    }
                    if (resultFromArray.Any(x => x.Code == ErrorCode.NotCreatedTempUser))
                    {
                        return ErrorCode.NotCreatedTempUser;
                    }
                    return ErrorCode.ApiServiceError;
                }
                catch
                {
                    // A body that fits neither shape also ends as ApiServiceError.
                    return ErrorCode.ApiServiceError;
                }
            }
        }
        /// <summary>
        /// Regional variants fold onto the base language where listed. EN and EN_SA both give "en",
        /// and FR and FR_FR give "fr". ES_ES, IT_IT, DE_DE and PT_PT keep their region as lowercase
        /// hyphenated tags.
        /// </summary>
        public static string ConvertLantaliaLanguageEnumToTcLocale(Language language)
        {
            switch (language)
            {
                case Language.EN:
                case Language.EN_SA:
                    return "en";
                case Language.ES_ES:
                    return "es-es";
                case Language.IT_IT:
                    return "it-it";
                case Language.DE_DE:
                    return "de-de";
                case Language.FR:
                case Language.FR_FR:
                    return "fr";
                case Language.PT_PT:
                    return "pt-pt";
                // Any unlisted language defaults to "en", the same as EN.
                default:
                    return "en";
            }
        }
    }
}
