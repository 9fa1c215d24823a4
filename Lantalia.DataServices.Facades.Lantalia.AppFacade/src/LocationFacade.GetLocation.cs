/*
 * Builds the location views that the app screens show, by calling several remote APIs for one
 * location id and mapping their JSON into app models wrapped in a ResponseData. Each API call goes
 * through Reauthenticator, which takes a delegate that needs an access token and hands back the
 * response together with a result flag and possibly new tokens. Once a call has refreshed the
 * tokens, they are copied into the response so the caller can store them. Where more calls follow,
 * they are also copied onto the request so those calls use them. When the required responses come
 * back with status 200, the content is deserialised and mapped. Any exception becomes
 * ProblemManipulatingData, and any other failure becomes an error code taken from the location
 * call's status.
 */
namespace Lantalia.DataServices.Facades.Lantalia.AppFacade
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using HttpStatusCode = System.Net.HttpStatusCode;
    using System.Threading.Tasks;
    using Honeywell.DataServices.Common.Facades.Models;
    using Interfaces;
    using Models.Enums;
    using Models.Models;
    using Models.RequestResponses.Shared;
    using Models.RequestResponses.Web;
    using Jallavik.Utilities;
    using global::Lantalia.ApiWrapper;
    using RestSharp.Shim;
    using RenleTec.WebApi.Models.EMEA.Common.Enums;
    using RenleTec.WebApi.Models.EMEA.Common.Responses;
    using RenleTec.WebApi.Models.EMEA.Gateway.Responses;
    using RenleTec.WebApi.Models.EMEA.Location.Responses;
    using RenleTec.WebApi.Models.EMEA.Location.Enums;
    using Country = Models.Enums.Country;

    public partial class LocationFacade : ReAutheticationFacade, ILocationFacade
    {
        #region ILocationFacade implementation

        /// <summary>
        /// Makes five calls one after another: location, gateways, notification settings, vendor
        /// data for the user, and installation info with temperature control systems included. The
        /// method succeeds only when the location, gateways and notification calls all return 200.
        /// Vendor data only decides whether a security system is linked, and installation info only
        /// sets the heating system type.
        /// </summary>
        public async Task<ResponseData<GetLocationResponse>> GetLocation(GetLocationRequest request)
        {
            var responseData = new ResponseData<GetLocationResponse>();
            // Declared outside the try so the error mapping after it can read it. Every path
            // through the catch returns, so by the time that mapping runs this variable has always
            // been assigned.
            IRestResponse locationResult;
            try
            {
                Func<string, Task<IRestResponse>> getLocation = accessToken =>
                    _locationApi.GetLocationByLocationIdAsync(accessToken, request.Id);

                // The delegate receives whichever access token Reauthenticator ends up using, so
                // the API call can be retried with a refreshed token without the code here doing
                // the refresh itself.
                var getLocationReauthenticationWrapper = await Reauthenticator
                    (
                        getLocation,
                        request.RefreshToken,
                        request.AccessToken
                    );
                locationResult = getLocationReauthenticationWrapper.Response;

                // The tokens are written onto the request because the delegates below read
                // request.RefreshToken and request.AccessToken. Without this, the four later calls
                // would go out with the tokens that were just replaced.
                if (getLocationReauthenticationWrapper.Result == ReauthenticationResult.Reauthenticated)
                {
                    responseData.ReauthenticatedResponseBuilder(getLocationReauthenticationWrapper.AccessToken, getLocationReauthenticationWrapper.RefreshToken);
                    request.AccessToken = getLocationReauthenticationWrapper.AccessToken;
                    request.RefreshToken = getLocationReauthenticationWrapper.RefreshToken;
                }

                Func<string, Task<IRestResponse>> getGateways = accessToken =>
                    _gatewayApi.GetGatewayByLocationIdAsync(accessToken, request.Id);

                var getGatewaysReauthenticationWrapper = await Reauthenticator 
                    (
                        getGateways,
                        request.RefreshToken,
                        request.AccessToken
                    );
                var gatewaysResult = getGatewaysReauthenticationWrapper.Response;

              Func<string, Task<IRestResponse>> getLocationNotificationEmailsResult = accessToken =>
                    _locationNotificationEmailApi.GetNotificationSettingsAsync(accessToken, request.Id, request.UserId);

                var getLocationNotificationEmailsresult = await Reauthenticator
                    (
                        getLocationNotificationEmailsResult,
                        request.RefreshToken,
                        request.AccessToken
                    );
                var notificationEmailsResult = getLocationNotificationEmailsresult.Response;


              // The vendor prefix and key are fixed strings that select the user's stored record
              // of links between locations and security systems. Because the record is looked up
              // by user id, it is the same whichever location is being fetched.
              Func<string, Task<IRestResponse>> getVendorDataResult = accessToken => 
                    _vendorDataApi.GetVendorDataByUserIdAndVendorPrefixAndKeyAsync(accessToken, request.UserId, "lantalia.emea.honeywell", "SecuritySystems" );

                var getVendorDataresult = await Reauthenticator
                    (
                        getVendorDataResult,
                        request.RefreshToken,
                        request.AccessToken
                    );
                var vendorDataResult = getVendorDataresult.Response;


                Func<string, Task<IRestResponse>> getLocationInstallationInfoResult = accessToken =>
                  _locationInstallationInfoApi.GetInstallationInfoByLocationIdAndIncludeTemperatureControlSystemsAsync(accessToken, request.Id, true);

                var getLocationInstallationInforesult = await Reauthenticator
                    (
                        getLocationInstallationInfoResult,
                        request.RefreshToken,
                        request.AccessToken
                    );
                var locationInstallationInfoResult = getLocationInstallationInforesult.Response;

                // The status codes are compared as ints because IRestResponse.StatusCode is an int
                // here. If any one of the three is not 200, control falls out of the try and goes
                // to the error mapping below, even when the other two responses are fine.
                if (locationResult.StatusCode == (int)HttpStatusCode.OK && gatewaysResult.StatusCode == (int)HttpStatusCode.OK && notificationEmailsResult.StatusCode == (int)HttpStatusCode.OK)
                {
                    responseData.Status = ResponseStatus.Success;
                    var location = _serialisationService.DeserializeObject<LocationResponse>(locationResult.Content);
                    var gateway = _serialisationService.DeserializeObject<List<GatewayResponse>>(gatewaysResult.Content);
                    var notificationEmails = _serialisationService.DeserializeObject<LocationNotificationEmailResponse>(notificationEmailsResult.Content);
                    // Deserialised even though its status is not part of the check above. Its
                    // Gateways list feeds HeatingSystemType further down.
                    var locationInstallationInfo = _serialisationService.DeserializeObject<LocationInstallationInfoResponse>(locationInstallationInfoResult.Content);

                    var isLocationLinkedToSecuritySystem = false;

                    // A non-200 vendor data response is not an error. It just leaves the location
                    // reported as not linked.
                    if (vendorDataResult.StatusCode == (int)HttpStatusCode.OK)
                    {
                        var securitySystemLinkData = _serialisationService.DeserializeObject<RenleTec.WebApi.Models.EMEA.UserAccount.Responses.VendorDataResponse>(vendorDataResult.Content);
                        // The vendor record's Value is a JSON string of its own, so it is
                        // deserialised a second time. Linked means some entry's LocationId equals
                        // request.Id. A null Locations list gives false rather than throwing.
                        var locationToSecuritySystems = _serialisationService.DeserializeObject<LocationToSecuritySystemLinks>(securitySystemLinkData.Value);

                        isLocationLinkedToSecuritySystem = locationToSecuritySystems.Locations != null && locationToSecuritySystems.Locations.Any(x => x.LocationId == request.Id);
                    }

                    // The owner check compares the location owner's user id with the caller's id.
                    // For example, owner user 42 and request.UserId 42 gives true, and any other
                    // caller gives false.
                    var isOwner = location.LocationOwner.UserId == request.UserId;
                    // Postcodes equal to "Not Applicable", empty or "." are shown as empty. For
                    // example, "." gives "", and "AB1 2CD" stays as it is. A null postcode passes
                    // all three tests and stays null. OwnerName joins the two names with a space,
                    // and C# treats a null part as empty, so a missing last name gives "Anna ".
                    // HeatingSystemType comes from the first installation gateway only, or is
                    // NotSet when there are none. Gateways is a lazy Select over the deserialised
                    // list, so it runs when the sequence is enumerated.
                    responseData.Content =
                        new GetLocationResponse
                        {
                            Location = new LocationItemModel
                            {
                                Id = location.LocationId,
                                Name = location.Name,
                                OwnerName = location.LocationOwner.Firstname + " " + location.LocationOwner.Lastname,
                                StreetAddress = location.StreetAddress,
                                Postcode = (location.Postcode != "Not Applicable" && (location.Postcode != string.Empty && location.Postcode != ".")) ? location.Postcode : string.Empty,
                                City = location.City,
                                Country = Helpers.ConvertLantaliaCountryEnumToCountryEnum(location.Country).GetEnumDisplay(),
                                IsOwner = isOwner,
                                TimeZoneDisplayName = location.TimeZone.DisplayName,
                                TimeZoneId = location.TimeZone.TimeZoneId.ToString(),
                                HeatingSystemType = locationInstallationInfo.Gateways.Any() ? Helpers.GetSystemTypeFromGateway(locationInstallationInfo.Gateways[0]) : HeatingSystemType.NotSet
                            },
                            Gateways = gateway.Select(x => new Gateway { Id = x.GatewayId, MacId = x.Mac, Crc = x.Crc }),
                            NotificationEmails = notificationEmails.Emails,
                            SecuritySystem = new SecuritySystem
                            {
                                IsLinked = isLocationLinkedToSecuritySystem
                            }
                        };
                    return responseData;
                }
            }
            catch
            {
                // The bare catch takes every exception: network failures inside the API wrappers,
                // deserialisation errors, and null members such as a missing LocationOwner or
                // TimeZone. All of them are reported as one data-handling error code.
                responseData.Status = ResponseStatus.Failure;
                responseData.ErrorResponse = new List<ErrorResponse> { new ErrorResponse { Code = ErrorCode.ProblemManipulatingData } };
                return responseData;
            }

            // The error code depends on the location response alone. A 404 means LocationNotFound,
            // and any other status and body go to Helpers.GetBasicErrorCodes. So when the location
            // returned 200 but gateways or notifications failed, the code is still worked out from
            // the location's 200.
            var errorCode = locationResult.StatusCode == (int)HttpStatusCode.NotFound
            ? ErrorCode.LocationNotFound
            : Helpers.GetBasicErrorCodes(locationResult.StatusCode, locationResult.Content);

            return ReturnErrorResponseData(responseData, errorCode);
        }

        /// <summary>
        /// Parses a country name into the Country enum, ignoring case, and returns its display
        /// text. For example, "germany" and "GERMANY" both match a member named Germany. Enum.Parse
        /// throws ArgumentException for names that do not match, for empty or whitespace input, and
        /// for null, since ArgumentNullException derives from it. Each of these returns an empty
        /// string. A numeric string such as "3" is accepted by Enum.Parse even if no member has
        /// that value.
        /// </summary>
        private static string CountryName(string location)
        {
            try
            {
                return ((Country)Enum.Parse(typeof(Country), location, true)).GetEnumDisplay();
            }
            catch(ArgumentException)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// A lighter read used for shared locations. It makes a single location call and maps the
        /// same location fields as GetLocation, leaving out gateways, notifications, security
        /// system and heating type.
        /// </summary>
        public async Task<ResponseData<GetSharedLocationResponse>> GetSharedLocation(GetSharedLocationRequest request)
        {
            var responseData = new ResponseData<GetSharedLocationResponse>();
            IRestResponse locationResult;
            try
            {
                Func<string, Task<IRestResponse>> getLocation = accessToken =>
                    _locationApi.GetLocationByLocationIdAsync(accessToken, request.Id);

                var getLocationreauthenticationWrapper = await Reauthenticator
                    (
                        getLocation,
                        request.RefreshToken,
                        request.AccessToken
                    );
                locationResult = getLocationreauthenticationWrapper.Response;

                // Only the response gets the new tokens here. No later call in this method needs
                // them on the request.
                if (getLocationreauthenticationWrapper.Result == ReauthenticationResult.Reauthenticated)
                    responseData.ReauthenticatedResponseBuilder(getLocationreauthenticationWrapper.AccessToken, getLocationreauthenticationWrapper.RefreshToken);

                // Success depends only on the location call. Postcode and ownership are mapped
                // with the same rules as GetLocation.
                if (locationResult.StatusCode == (int)HttpStatusCode.OK)
                {
                    responseData.Status = ResponseStatus.Success;
                    var location = _serialisationService.DeserializeObject<LocationResponse>(locationResult.Content);

                    responseData.Content =
                        new GetSharedLocationResponse
                        {
                            Location = new LocationItemModel
                            {
                                Id = location.LocationId,
                                Name = location.Name,
                                OwnerName = location.LocationOwner.Firstname + " " + location.LocationOwner.Lastname,
                                StreetAddress = location.StreetAddress,
                                Postcode = (location.Postcode != "Not Applicable" && (location.Postcode != string.Empty && location.Postcode != ".")) ? location.Postcode : string.Empty,
                                City = location.City,
                                Country = Helpers.ConvertLantaliaCountryEnumToCountryEnum(location.Country).GetEnumDisplay(),
                                IsOwner = location.LocationOwner.UserId == request.UserId,
                                TimeZoneDisplayName = location.TimeZone.DisplayName,
                                TimeZoneId = location.TimeZone.TimeZoneId.ToString()
                            }
                        };
                    return responseData;
                }
            }
            catch
            {
                responseData.Status = ResponseStatus.Failure;
                responseData.ErrorResponse = new List<ErrorResponse> { new ErrorResponse { Code = ErrorCode.ProblemManipulatingData } };
                return responseData;
            }

            var errorCode = locationResult.StatusCode == (int)HttpStatusCode.NotFound
                ? ErrorCode.LocationNotFound
                : Helpers.GetBasicErrorCodes(locationResult.StatusCode, locationResult.Content);

            return ReturnErrorResponseData(responseData, errorCode);
        }

        /// <summary>
        /// Collects what an edit form needs: the location, the full list of time zones, and the
        /// user's notification settings for this location. All three must return 200 for the method
        /// to succeed.
        /// </summary>
        public async Task<ResponseData<EditLocationResponse>> EditLocation(GetByIdRequest request)
        {
            IRestResponse notificationEmailsResult = null;
            var responseData = new ResponseData<EditLocationResponse>();
            
            IRestResponse locationResult;
            try
            {
                Func<string, Task<IRestResponse>> getLocation = accessToken =>
                    _locationApi.GetLocationByLocationIdAsync(accessToken, request.Id);

                var getLocationreauthenticationWrapper = await Reauthenticator
                    (
                        getLocation,
                        request.RefreshToken,
                        request.AccessToken
                    );
                locationResult = getLocationreauthenticationWrapper.Response;

                if (getLocationreauthenticationWrapper.Result == ReauthenticationResult.Reauthenticated)
                {
                    responseData.ReauthenticatedResponseBuilder(getLocationreauthenticationWrapper.AccessToken, getLocationreauthenticationWrapper.RefreshToken);
                    request.AccessToken = getLocationreauthenticationWrapper.AccessToken;
                    request.RefreshToken = getLocationreauthenticationWrapper.RefreshToken;
                }

                // Time zones are always requested in EnGb, so display names come back in that
                // language whatever the caller's settings are.
                Func<string, Task<IRestResponse>> getTimeZones = accessToken =>
                    _timeZonesApi.GetTimezonesAsync(accessToken, Language.EnGb);

                var getTimeZonesReauthenticationWrapper = await Reauthenticator
                    (
                        getTimeZones,
                        request.RefreshToken,
                        request.AccessToken
                    );
                var timeZonesResult = getTimeZonesReauthenticationWrapper.Response;

                Func<string, Task<IRestResponse>> getNotificationEmails = accessToken =>
                    _locationNotificationEmailApi.GetNotificationSettingsAsync(accessToken, request.Id, request.UserId);

                // Uses the request tokens, which were refreshed above if the location call
                // reauthenticated. A refresh during this call or the time zone call is not passed
                // back in the response.
                var getNotificationEmailsReauthenticationWrapper = await Reauthenticator
                    (
                        getNotificationEmails,
                        request.RefreshToken,
                        request.AccessToken
                    );

                notificationEmailsResult = getNotificationEmailsReauthenticationWrapper.Response;

                if (locationResult.StatusCode == (int)HttpStatusCode.OK && timeZonesResult.StatusCode == (int)HttpStatusCode.OK && notificationEmailsResult.StatusCode == (int)HttpStatusCode.OK)
                {
                    responseData.Status = ResponseStatus.Success;
                    var location = _serialisationService.DeserializeObject<LocationResponse>(locationResult.Content);
                    var timeZones = _serialisationService.DeserializeObject<List<TimeZoneResponse>>(timeZonesResult.Content);
                    var notificationEmails = _serialisationService.DeserializeObject<LocationNotificationEmailResponse>(notificationEmailsResult.Content);

                    var isOwner = location.LocationOwner.UserId == request.UserId;

                    // Unlike the read views, Postcode is passed through as stored, so values such
                    // as "." or "Not Applicable" reach the form. CountryId is the converted enum's
                    // member name, while Country is its display text. Any LocationType other than
                    // House becomes Apartment. Both daylight saving fields take the same
                    // UseDaylightSaveSwitching value.
                    responseData.Content =
                        new EditLocationResponse
                        {
                            Location = new LocationItemModel
                            {
                                Id = location.LocationId,
                                Name = location.Name,
                                OwnerName = location.LocationOwner.Firstname + " " + location.LocationOwner.Lastname,
                                StreetAddress = location.StreetAddress,
                                Postcode = location.Postcode,
                                City = location.City,
                                Country = Helpers.ConvertLantaliaCountryEnumToCountryEnum(location.Country).GetEnumDisplay(),
                                CountryId = Helpers.ConvertLantaliaCountryEnumToCountryEnum(location.Country).ToString(),
                                IsOwner = isOwner,
                                TimeZoneDisplayName = location.TimeZone.DisplayName,
                                TimeZoneId = location.TimeZone.TimeZoneId.ToString(),
                                Type = location.LocationType == LocationType.House ? TypeOfBuilding.House : TypeOfBuilding.Apartment,
                                SupportsDaylightSaving = location.UseDaylightSaveSwitching,
                                UseDaylightSavingSwitch = location.UseDaylightSaveSwitching
                            },
                            TimeZones = timeZones.Select(x =>
                            new TimeZoneItemModel
                            {
                                TimeZoneId = x.TimeZoneId.ToString(),
                                CurrentOffsetMinutes = x.CurrentOffsetMinutes,
                                DisplayName = x.DisplayName,
                                OffsetMinutes = x.OffsetMinutes,
                                SupportsDaylightSavingTime = x.SupportsDaylightSaving
                            }),
                            NotificationEmails = notificationEmails.Emails
                        };
                    return responseData;
                }
            }
            catch
            {
                responseData.Status = ResponseStatus.Failure;
                responseData.ErrorResponse = new List<ErrorResponse> { new ErrorResponse { Code = ErrorCode.ProblemManipulatingData } };
                return responseData;
            }

            // As in GetLocation, only the location response decides the error code. A failed time
            // zone or notification call next to a 200 location therefore goes through
            // GetBasicErrorCodes with status 200.
            var errorCode = locationResult.StatusCode == (int)HttpStatusCode.NotFound
                ? ErrorCode.LocationNotFound
                : Helpers.GetBasicErrorCodes(locationResult.StatusCode, locationResult.Content);

            return ReturnErrorResponseData(responseData, errorCode);
        }
        #endregion
    }
}
