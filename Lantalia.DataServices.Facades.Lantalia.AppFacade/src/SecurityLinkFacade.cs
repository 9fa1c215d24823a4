/*
 * Stores and reads, per user, links between comfort locations and security accounts as one JSON
 * value in a vendor-data service. Every method passes its vendor-data call through Reauthenticator
 * with the request's access and refresh tokens, and copies any renewed tokens onto the response.
 * It then maps the result: 200 for reads or 204 for writes gives Success, other statuses go
 * through Helpers.GetBasicErrorCodes and ReturnErrorResponseData, and an exception becomes
 * ApiFailedToGetDataError. The link and unlink methods read the whole list, change one entry and
 * write the whole list back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Honeywell.DataServices.Common.Facades;
using Honeywell.DataServices.Common.Facades.Models;
using Newtonsoft.Json;
using RestSharp.Shim;
using Lantalia.ApiWrapper;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Models.RequestResponses.App;
using Lantalia.DataServices.Facades.Models.RequestResponses.Shared;
using Lantalia.DataServices.Facades.Lantalia.AppFacade;
using RenleTec.WebApi.Models.EMEA.UserAccount.Requests;
using RenleTec.WebApi.Models.EMEA.UserAccount.Responses;
using ResponseStatus = Honeywell.DataServices.Common.Facades.Models.ResponseStatus;

namespace Lantalia.DataServices.Facades.Lantalia.AppFacade
{
    /// <summary>
    /// Every operation reads or writes one vendor-data record per user, under the
    /// "lantalia.emea.honeywell" prefix and the "SecuritySystems" key, holding a JSON list of
    /// location-to-security-account links.
    /// </summary>
    public class SecurityLinkFacade : ReAutheticationFacade, ISecurityLinkFacade
    {
        /// <summary>
        /// Client for the per-user vendor-data store; every read and write in this class uses the
        /// same vendor prefix and key through it.
        /// </summary>
        private readonly IVendorDataApi _vendorDataApi;

        /// <summary>
        /// The authorisation and status facades go to the base class, whose ReturnErrorResponseData
        /// the methods use for error mapping.
        /// </summary>
        public SecurityLinkFacade(global::Lantalia.DataServices.Facades.Interfaces.IAuthorisationFacade authorisationFacade,
            IVendorDataApi vendorDataApi, Melralix.Status.Facade.Interfaces.IMelralixStatusFacade melralixStatusFacade) : base(
            authorisationFacade, melralixStatusFacade)
        {
            _vendorDataApi = vendorDataApi;
        }

        /// <summary>
        /// Returns the link stored for request.LocationId, or Success with null Content when the
        /// user's list has no entry for that location.
        /// </summary>
        public async Task<ResponseData<VendorDataLocation>> GetLocationLinkedSystemInfo(
            LinkComfortToSecurityRequest request)
        {
            var linkResponse = new LocationToSecuritySystemLinks();
            var responseData = new ResponseData<VendorDataLocation>();
            IRestResponse response;

            try
            {
                // The read is wrapped as a function of the token so that Reauthenticator can issue
                // it with the token it settles on.
                Func<string, Task<IRestResponse>> apiCallMethod =
                    accessToken =>
                        _vendorDataApi.GetVendorDataByUserIdAndVendorPrefixAndKeyAsync(accessToken, request.UserId, "lantalia.emea.honeywell",
                            "SecuritySystems");

                var result = await Reauthenticator(apiCallMethod, request.RefreshToken, request.AccessToken);

                response = result.Response;

                // Renewed tokens are put on the response before the status check, so the caller
                // receives them even when the read then fails.
                if (result.Result == ReauthenticationResult.Reauthenticated)
                {
                    responseData.ReauthenticatedResponseBuilder(result.AccessToken, result.RefreshToken);
                }

                if (response.StatusCode == 200)
                {
                    // The service wraps the stored JSON string in its Value field, so two
                    // deserialisations are needed: first the envelope, then the link list.
                    var responseWithLinks = JsonConvert.DeserializeObject<VendorDataResponse>(response.Content);
                    var vendorDataLocationLinks =
                        JsonConvert.DeserializeObject<LocationToSecuritySystemLinks>(responseWithLinks.Value);
                    // A null Locations list makes FirstOrDefault throw, and the catch turns that
                    // into ApiFailedToGetDataError.
                    var link = vendorDataLocationLinks.Locations.FirstOrDefault(x => x.LocationId == request.LocationId);

                    responseData.Status = ResponseStatus.Success;
                    responseData.Content = link;
                    return responseData;
                }
            }
            catch
            {
                responseData.Status = ResponseStatus.Error;

                responseData.ErrorResponse = new List<ErrorResponse>
                {
                    new ErrorResponse
                    {
                        Code = ErrorCode.ApiFailedToGetDataError
                    }
                };
                return responseData;
            }

            // Reached only when the read returns something other than 200; the mapping uses that
            // status and body.
            var errorCode = Helpers.GetBasicErrorCodes(response.StatusCode, response.Content);

            return base.ReturnErrorResponseData(responseData, errorCode);
        }

        /// <summary>
        /// Adds or updates the link for request.LocationId and writes the whole list back. Example:
        /// with [{A, u1}] stored, a request for A with u2 rewrites that entry to u2, while a
        /// request for B with u3 appends, giving [{A, u1}, {B, u3}].
        /// </summary>
        public async Task<ResponseBase> LinkSecurityToComfort(LinkComfortToSecurityRequest request)
        {
            var linkResponse = new LocationToSecuritySystemLinks();
            var responseData = new ResponseBase();
            IRestResponse response;

            try
            {
                Func<string, Task<IRestResponse>> apiCallMethod =
                    accessToken =>
                        _vendorDataApi.GetVendorDataByUserIdAndVendorPrefixAndKeyAsync(accessToken, request.UserId, "lantalia.emea.honeywell",
                            "SecuritySystems");

                var result = await Reauthenticator(apiCallMethod, request.RefreshToken, request.AccessToken);

                response = result.Response;

                if (result.Result == ReauthenticationResult.Reauthenticated)
                {
                    responseData.ReauthenticatedResponseBuilder(result.AccessToken, result.RefreshToken);
                }

                // A non-200 read, such as a missing record, leaves linkResponse empty, so the
                // write below creates a fresh list. A server error ends the call instead.
                if (response.StatusCode == 200)
                {
                    var existingVendorData = JsonConvert.DeserializeObject<VendorDataResponse>(response.Content);
                    linkResponse = JsonConvert.DeserializeObject<LocationToSecuritySystemLinks>(existingVendorData.Value);
                }
                else if (response.StatusCode >= 500)
                {
                    return base.ReturnErrorResponseData(responseData, Helpers.GetBasicErrorCodes(response.StatusCode, response.Content));
                }

                // When no list exists yet, the list starts with just this location.
                if (linkResponse.Locations == null)
                {
                    linkResponse.Locations = new List<VendorDataLocation>
                    {
                        new VendorDataLocation
                        {
                            LocationId = request.LocationId,
                            SecurityUsername = request.SecurityUsername
                        }
                    };
                }
                else
                {
                    // Matching is by LocationId only, so an existing entry keeps its position and
                    // gets only the new username, and a second entry for the same location is not
                    // added.
                    var location = linkResponse.Locations.FirstOrDefault(x => x.LocationId == request.LocationId);
                    if (location == null)
                    {
                        linkResponse.Locations.Add(new VendorDataLocation
                        {
                            LocationId = request.LocationId,
                            SecurityUsername = request.SecurityUsername
                        });
                    }
                    else
                    {
                        location.SecurityUsername = request.SecurityUsername;
                    }
                }

                // The whole list is serialised into Value, so the write replaces the stored record
                // rather than patching one entry.
                var requestData = new UpdateVendorDataRequest
                {
                    Key = "SecuritySystems",
                    Value = JsonConvert.SerializeObject(linkResponse),
                    VendorPrefix = "lantalia.emea.honeywell"
                };

                // The PUT uses the token refreshed by Reauthenticator when there is one, and it is
                // not retried.
                var vendorDataResponse = await _vendorDataApi.PutVendorDataAsync(
                    result.Result == ReauthenticationResult.Reauthenticated ? result.AccessToken : request.AccessToken,
                    request.UserId, requestData);

                // Only 204 counts as a successful write.
                if (vendorDataResponse.StatusCode == 204)
                {
                    responseData.Status = ResponseStatus.Success;
                    return responseData;
                }
            }
            catch
            {
                responseData.Status = ResponseStatus.Error;

                responseData.ErrorResponse = new List<ErrorResponse>
                {
                    new ErrorResponse
                    {
                        Code = ErrorCode.ApiFailedToGetDataError
                    }
                };
                return responseData;
            }

            var errorCode = Helpers.GetBasicErrorCodes(response.StatusCode, response.Content);

            return base.ReturnErrorResponseData(responseData, errorCode);
        }

        /// <summary>
        /// Removes the link for request.LocationId and rewrites the list. If there is no record or
        /// no matching entry, nothing is written and the call ends in error mapping with the read's
        /// status.
        /// </summary>
        public async Task<ResponseBase> UnlinkSecurityFromComfort(UnlinkSecurityFromComfortRequest request)
        {
            var linkResponse = new LocationToSecuritySystemLinks();
            var responseData = new ResponseBase();
            IRestResponse response;

            try
            {
                Func<string, Task<IRestResponse>> apiCallMethod =
                    accessToken =>
                        _vendorDataApi.GetVendorDataByUserIdAndVendorPrefixAndKeyAsync(accessToken, request.UserId, "lantalia.emea.honeywell",
                            "SecuritySystems");

                var result = await Reauthenticator(apiCallMethod, request.RefreshToken, request.AccessToken);

                response = result.Response;

                if (result.Result == ReauthenticationResult.Reauthenticated)
                {
                    responseData.ReauthenticatedResponseBuilder(result.AccessToken, result.RefreshToken);
                }

                // Unlike LinkSecurityToComfort, any non-200 read, including a 5xx, leaves the list
                // empty and goes on to the error mapping.
                if (response.StatusCode == 200)
                {
                    var existingLink = JsonConvert.DeserializeObject<VendorDataResponse>(response.Content);
                    linkResponse = JsonConvert.DeserializeObject<LocationToSecuritySystemLinks>(existingLink.Value);
                }

                // Any guards the First call below, which would throw if the location were absent;
                // only the first entry with this LocationId is removed.
                if (linkResponse.Locations != null &&
                    linkResponse.Locations.Any(x => x.LocationId == request.LocationId))
                {
                    var location = linkResponse.Locations.First(x => x.LocationId == request.LocationId);
                    linkResponse.Locations.Remove(location);

                    var linkRequest = new UpdateVendorDataRequest
                    {
                        Key = "SecuritySystems",
                        Value = JsonConvert.SerializeObject(linkResponse),
                        VendorPrefix = "lantalia.emea.honeywell"
                    };

                    var vendorDataResponse = await _vendorDataApi.PutVendorDataAsync(
                        result.Result == ReauthenticationResult.Reauthenticated ? result.AccessToken : request.AccessToken,
                        request.UserId, linkRequest);

                    if (vendorDataResponse.StatusCode == 204)
                    {
                        responseData.Status = ResponseStatus.Success;
                        return responseData;
                    }
                }
            }
            catch
            {
                responseData.Status = ResponseStatus.Error;

                responseData.ErrorResponse = new List<ErrorResponse>
                {
                    new ErrorResponse
                    {
                        Code = ErrorCode.ApiFailedToGetDataError
                    }
                };
                return responseData;
            }

            var errorCode = Helpers.GetBasicErrorCodes(response.StatusCode, response.Content);

            return base.ReturnErrorResponseData(responseData, errorCode);
        }

        /// <summary>
        /// Reads the same record as the link methods but returns it as SmartConnectionVendorData:
        /// user, prefix and key come from the service envelope, and Locations comes from the stored
        /// JSON.
        /// </summary>
        public async Task<ResponseData<SmartConnectionVendorData>> GetSmartConnectionUserData(
            SmartConnectionVendorDataRequest request)
        {
            IRestResponse response = null;
            var responseData = new ResponseData<SmartConnectionVendorData>();
            try
            {
                Func<string, Task<IRestResponse>> apiCallMethod =
                accessToken =>
                    _vendorDataApi.GetVendorDataByUserIdAndVendorPrefixAndKeyAsync(accessToken, request.UserId,
                        "lantalia.emea.honeywell",
                        "SecuritySystems");

                var result = await Reauthenticator(apiCallMethod, request.RefreshToken, request.AccessToken);

                response = result.Response;

                if (result.Result == ReauthenticationResult.Reauthenticated)
                {
                    responseData.ReauthenticatedResponseBuilder(result.AccessToken, result.RefreshToken);
                }

                if (response.StatusCode == 200)
                {
                    var existingLink = JsonConvert.DeserializeObject<VendorDataResponse>(response.Content);
                    var responseFromUserData =
                        JsonConvert.DeserializeObject<SmartConnectionVendorData>(existingLink.Value);
                    // A stored value of JSON null deserialises to null; that case and non-200
                    // reads both go to error mapping.
                    if (responseFromUserData != null)
                    {
                        responseData.Content = new SmartConnectionVendorData
                        {
                            UserId = existingLink.UserId,
                            VendorPrefix = existingLink.VendorPrefix,
                            Key = existingLink.Key,
                            Locations = responseFromUserData.Locations
                        };
                        responseData.Status = ResponseStatus.Success;
                        return responseData;
                    }
                }

                var errorCode = Helpers.GetBasicErrorCodes(response.StatusCode, response.Content);

                return base.ReturnErrorResponseData(responseData, errorCode);
            }
            catch (Exception)
            {
                responseData.Status = ResponseStatus.Error;

                responseData.ErrorResponse = new List<ErrorResponse>
                {
                    new ErrorResponse
                    {
                        Code = ErrorCode.ApiFailedToGetDataError
                    }
                };

                return responseData;
            }
        }

        /// <summary>
        /// Replaces the stored record with request.Locations as given; unlike
        /// LinkSecurityToComfort, it neither reads nor merges the existing list.
        /// </summary>
        public async Task<ResponseBase> UpdateSmartConnectionUserData(UpdateSmartConnectionVendorDataRequest request)
        {
            IRestResponse response = null;
            var responseData = new ResponseBase();
            try
            {
                // UserId, prefix and key are serialised into the stored value alongside Locations.
                var vendorData = new SmartConnectionVendorData
                {
                    UserId = request.UserId,
                    VendorPrefix = "lantalia.emea.honeywell",
                    Key = "SecuritySystems",
                    Locations = request.Locations
                };

                // Here the write itself goes through Reauthenticator's token handling, whereas the
                // link methods pass only their read through it.
                Func<string, Task<IRestResponse>> apiCallMethod =
                    accessToken =>
                        _vendorDataApi.PutVendorDataAsync(accessToken, request.UserId, new UpdateVendorDataRequest
                        {
                            Key = "SecuritySystems",
                            Value = JsonConvert.SerializeObject(vendorData),
                            VendorPrefix = "lantalia.emea.honeywell"
                        });

                var result = await Reauthenticator(apiCallMethod, request.RefreshToken, request.AccessToken);


                response = result.Response;

                if (result.Result == ReauthenticationResult.Reauthenticated)
                {
                    responseData.ReauthenticatedResponseBuilder(result.AccessToken, result.RefreshToken);
                }

                // Success needs 204; 200 and any other status go to error mapping.
                if (response.StatusCode == 204)
                {
                    responseData.Status = ResponseStatus.Success;
                    return responseData;
                }

                var errorCode = Helpers.GetBasicErrorCodes(response.StatusCode, response.Content);

                return base.ReturnErrorResponseData(responseData, errorCode);
            }
            catch (Exception)
            {
                responseData.Status = ResponseStatus.Error;

                responseData.ErrorResponse = new List<ErrorResponse>
                {
                    new ErrorResponse
                    {
                        Code = ErrorCode.ApiFailedToGetDataError
                    }
                };

                return responseData;
            }
        }
    }
}
