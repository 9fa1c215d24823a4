/*
 * Builds the model for the screen where a user grants a contractor remote access to their
 * locations, saves the chosen locations with any boiler metadata, and deletes a contractor
 * connection. GetGrantRemoteAccessViewModel chains remote calls in order: the contractor matching
 * the invitation key, the user's own locations, one gateway per location, boiler metadata keyed by
 * that gateway's Mac, then the brand, family and model catalogues fetched in parallel and stitched
 * into one tree, and finally the user's existing contractor connections, which mark each location
 * as selected or already shared elsewhere. Save and delete hand their connection call to the
 * inherited Reauthenticator and copy any refreshed tokens into the response. Each public method
 * turns an exception into a Failed response instead of throwing. The injected API clients are set
 * once in the constructor and only read afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Honeywell.DataServices.Common.Facades.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Melralix.Status.Facade.Interfaces;
using Jallavik.Utilities;
using Lantalia.ApiWrapper;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Models.RequestResponses.Web;
using Lantalia.DataServices.Utilities;
using RenleTec.WebApi.Models.BoilerDiagnostics.Responses;
using RenleTec.WebApi.Models.EMEA.BoilerDiagnostics.Requests;
using RenleTec.WebApi.Models.EMEA.Contractor.Responses;
using RenleTec.WebApi.Models.EMEA.Gateway.Responses;
using RenleTec.WebApi.Models.EMEA.Location.Responses;
using RenleTec.WebApi.Models.EMEA.UserAccount.Requests;
using RenleTec.WebApi.Models.EMEA.UserAccount.Responses;

namespace Lantalia.DataServices.Facades.Lantalia.AppFacade
{
    /// <summary>
    /// Derives from ReAutheticationFacade, which supplies the Reauthenticator and
    /// ReturnErrorResponseData helpers used by the save and delete methods.
    /// </summary>
    public class RemoteAccessFacade : ReAutheticationFacade, IRemoteAccessFacade
    {
        /// <summary>
        /// Turns the raw Content string of each API response into typed lists or objects; every
        /// method here reads responses through it.
        /// </summary>
        private readonly ISerialisationService _serialisationService;
        private readonly IUserContractorConnectionApi _userContractorConnectionApi;
        private readonly ILocationApi _locationApi;
        private readonly IContractorApi _contractorApi;
        private readonly IBoilerMetadataApi _boilerMetadataApi;
        private readonly IGatewayApi _gatewayApi;

        public RemoteAccessFacade(
            ISerialisationService serialisationService,
            ILocationApi locationApi,
            IUserContractorConnectionApi userContractorConnectionApi,
            IAuthorisationFacade authorisationFacade,
            IContractorApi contractorApi,
            IBoilerMetadataApi boilerMetadataApi,
            IGatewayApi gatewayApi,
            IMelralixStatusFacade melralixStatusFacade) : base(authorisationFacade, melralixStatusFacade)
        {
            _serialisationService = serialisationService;
            _userContractorConnectionApi = userContractorConnectionApi;
            _locationApi = locationApi;
            _contractorApi = contractorApi;
            _boilerMetadataApi = boilerMetadataApi;
            _gatewayApi = gatewayApi;
        }

        public async Task<ResponseData<GetGrantRemoteAccessViewModelResponse>> GetGrantRemoteAccessViewModel(GetGrantRemoteAccessViewModelRequest request)
        {
            var responseData = new ResponseData<GetGrantRemoteAccessViewModelResponse>();
            try
            {
                // The contractor list is requested with the access token alone, so the invitation
                // key is matched locally afterwards.
                var response = await _contractorApi.GetContractorAsync(request.AccessToken);

                // A non-200 here stops the method before any location or catalogue calls are made.
                if (response.StatusCode != 200)
                {
                    responseData.Status = ResponseStatus.Failed;
                    responseData.ErrorResponse = new List<ErrorResponse>
                    {
                        new ErrorResponse
                        {
                            Code = ErrorCode.Unknown,
                            Message = $"Unexpected error code returned from API."
                        }
                    };
                    return responseData;
                }
                var responseContractor = _serialisationService.DeserializeObject<List<ContractorResponse>>(response.Content);
                // The invitation key may equal either the contractor's PortalId or its
                // ContractorId, and the first contractor that matches wins.
                var contractor = responseContractor.FirstOrDefault(x => x.PortalId == request.InvitationKey || x.ContractorId == request.InvitationKey);
                if (contractor == null)
                {
                    // No matching contractor is reported as InvitationExpired, with no message
                    // text.
                    responseData.Status = ResponseStatus.Failed;
                    responseData.ErrorResponse = new List<ErrorResponse>()
                    {
                        new ErrorResponse()
                        {
                            Code=ErrorCode.InvitationExpired
                        }
                    };
                    return responseData;
                }
                // Kept so the connection list at the end can be split into this contractor's
                // connection and those of other contractors.
                var contractorId = contractor.ContractorId;

                // The response variable is reused, and the switch below reads this locations
                // call's status code; any status other than 200 skips straight to the generic
                // failure after the if block.
                response = await _locationApi.GetLocationByUserIdAsync(request.AccessToken, request.UserId);
                if (response.StatusCode == 200)
                {
                    var responseLocation = _serialisationService.DeserializeObject<List<LocationResponse>>(response.Content);
                    // Only locations owned by the requesting user are offered, so locations the
                    // user can see but does not own are left out.
                    var locationsResult = responseLocation.Where(y =>
                        y.LocationOwner.UserId == request.UserId).ToList();

                    var locations = new List<RemoteAccessLocationModel>();
                    // Calls run one after another, one gateway call and at most one metadata call
                    // per location, so time grows with the number of locations.
                    foreach (var location in locationsResult)
                    {
                        var gatewayResponse = await _gatewayApi.GetGatewayByLocationIdAsync(request.AccessToken, location.LocationId);
                        // A location whose gateway call fails, or returns an empty list, gets no
                        // entry in the result at all.
                        if (gatewayResponse.StatusCode == 200)
                        {
                            var responseGateway = _serialisationService.DeserializeObject<List<GatewayResponse>>(gatewayResponse.Content);

                            if (responseGateway != null && responseGateway.Count > 0)
                            {
                                // Only the first gateway's Mac is used as the key for the boiler
                                // metadata call.
                                var gatewayId = responseGateway.FirstOrDefault().Mac;
                                var boilerMetaDataResponse = await _boilerMetadataApi.GetBoilerMetadataAsync(request.AccessToken, gatewayId);
                                // Starts as an empty object, so when the metadata call is not 200
                                // every boiler field below comes out null and HasBoiler comes out
                                // false.
                                var boilerMetaData = new BoilerMetadataResponse();

                                if (boilerMetaDataResponse.StatusCode == 200)
                                {
                                    boilerMetaData = _serialisationService.DeserializeObject<BoilerMetadataResponse>(boilerMetaDataResponse.Content);
                                }

                                // IsSelected starts false and is set later from the user's
                                // connection to this contractor. InstallYear is null when
                                // InstallDate is null; an empty string also ends up null through
                                // FormatStringToDateTime.
                                locations.Add(new RemoteAccessLocationModel()
                                {
                                    LocationId = location.LocationId,
                                    LocationName = location.Name,
                                    IsSelected = false,
                                    LocationType = location.LocationType,
                                    LocationCity = location.City,
                                    LocationPostcode = location.Postcode,
                                    LocationStreetAddress = location.StreetAddress,
                                    SerialNumber = boilerMetaData.SerialNumber != null ? boilerMetaData.SerialNumber : null,
                                    InstallYear = boilerMetaData.InstallDate == null ? (DateTime?)null : FormatStringToDateTime(boilerMetaData.InstallDate),
                                    BoilerBrandId = boilerMetaData.Brand != null ? boilerMetaData.Brand : null,
                                    BoilerFamilyId = boilerMetaData.Family != null ? boilerMetaData.Family : null,
                                    BoilerModelId = boilerMetaData.Model != null ? boilerMetaData.Model : null,
                                    HasBoiler = boilerMetaDataResponse.StatusCode == 200 && boilerMetaData != null

                                });
                            }
                        }
                    }

                    // Only a 200 builds the model. Leaving the switch by break leads to the
                    // generic failure below it.
                    switch (response.StatusCode)
                    {
                        case 200:
                            // If the brands call did not return 200, its Content is null and the
                            // dereference on the next statement throws; the outer catch then
                            // returns Failed with the exception message.
                            var getBoilerBrandsResult = await GetBoilerBrands(request.AccessToken);

                            responseData.Content = new GetGrantRemoteAccessViewModelResponse();
                            // The catalogue gives only strings, so each brand string is used as
                            // both its id and its display name.
                            responseData.Content.BoilerBrands = getBoilerBrandsResult.Content.BoilerBrands.Select(x => new BoilerBrand()
                            {
                                BrandName = x,
                                BrandId = x
                            }).ToList();

                            // One family request per brand is started without awaiting, and
                            // Task.WhenAll waits for all of them together, so three brands put
                            // three GetFamiliesAsync calls in flight at once.
                            var getBoilerFamilies = new List<Task<ResponseData<GetBoilerFamiliesResponse>>>();
                            foreach (var boilerBrand in responseData.Content.BoilerBrands)
                            {
                                var getBoilerFamilyRequest = new GetBoilerFamiliesRequest();
                                getBoilerFamilyRequest.AccessToken = request.AccessToken;
                                getBoilerFamilyRequest.BoilerBrand = boilerBrand.BrandId;
                                var task = GetBoilerFamilies(getBoilerFamilyRequest);
                                getBoilerFamilies.Add(task);
                            }
                            var getBoilerFamiliesResults = await Task.WhenAll(getBoilerFamilies.ToArray());




                            var getBoilerModels = new List<Task<ResponseData<GetBoilerModelsResponse>>>();
                            // Only successful family results are attached. A brand whose family
                            // call failed gets no families and no model requests.
                            if (getBoilerFamiliesResults.Any(x => x.Status == ResponseStatus.Success))
                            {
                                // The ordering by brand affects only the order in which families
                                // are assigned and model tasks are created; the order of
                                // BoilerBrands is left unchanged.
                                foreach (var getBoilerFamiliesResult in getBoilerFamiliesResults.Where(x => x.Status == ResponseStatus.Success).OrderBy(x => x.Content.BoilerBrand))
                                {
                                    // The brand is found by the BoilerBrand that GetBoilerFamilies
                                    // echoes back. If two brands had the same string, First would
                                    // return the first entry each time.
                                    responseData.Content.BoilerBrands.First(a => a.BrandId == getBoilerFamiliesResult.Content.BoilerBrand).BoilerFamilies = getBoilerFamiliesResult.Content.Families.Select(b => new BoilerFamily()
                                    {
                                        FamilyId = b,
                                        FamilyName = b
                                    }).ToList();

                                    // One model request per family; for example, brand A with
                                    // families F1 and F2 plus brand B with F3 starts three
                                    // GetModelsAsync calls.
                                    foreach (var item in responseData.Content.BoilerBrands.First(a => a.BrandId == getBoilerFamiliesResult.Content.BoilerBrand).BoilerFamilies)
                                    {
                                        var getBoilerModelRequest = new GetBoilerModelsRequest();
                                        getBoilerModelRequest.AccessToken = request.AccessToken;
                                        getBoilerModelRequest.BoilerBrand = getBoilerFamiliesResult.Content.BoilerBrand;
                                        getBoilerModelRequest.BoilerFamily = item.FamilyId;
                                        var taskGetBoilerModels = GetBoilerModels(getBoilerModelRequest);
                                        getBoilerModels.Add(taskGetBoilerModels);
                                    }
                                }
                            }

                            // With no families at all, the array is empty and WhenAll completes at
                            // once with no results, so no models are attached.
                            var getBoilerModelsResults = await Task.WhenAll(getBoilerModels.ToArray());
                            if (getBoilerModelsResults.Any(x => x.Status == ResponseStatus.Success))
                            {
                                foreach (var getBoilerModelResult in getBoilerModelsResults.Where(x => x.Status == ResponseStatus.Success).OrderBy(x => x.Content.BoilerBrand))
                                {
                                    // Each model list is placed under the brand and family that
                                    // GetBoilerModels echoed back in its response.
                                    responseData.Content.BoilerBrands.First(a => a.BrandId == getBoilerModelResult.Content.BoilerBrand).BoilerFamilies
                                        .First(x => x.FamilyId == getBoilerModelResult.Content.BoilerFamily).BoilerModels =
                                        getBoilerModelResult.Content.Models.Select(c => new BoilerModel()
                                        {
                                            ModelId = c,
                                            ModelName = c
                                        }).ToList();
                                }
                            }

                            // Content is replaced by a new object that keeps the brand tree and
                            // adds the contractor's details. InvitationKey is always the
                            // contractor's PortalId, even when the match above was made on
                            // ContractorId. Locations are sorted by name.
                            responseData.Content = new GetGrantRemoteAccessViewModelResponse()
                            {
                                BoilerBrands = responseData.Content.BoilerBrands,
                                ContractorStreetAddress = contractor.StreetAddress,
                                ContractorCityName = contractor.City,
                                ContractorDisplayName = contractor.Name,
                                ContractorPostcode = contractor.Postcode,
                                ContractorUrl = contractor.WebSite,
                                InvitationKey = contractor.PortalId,
                                ContractorId = contractor.ContractorId,
                                Locations = locations.OrderBy(x => x.LocationName).ToList()
                            };

                            // If this connections call is not 200, the switch breaks and the
                            // method reports the generic failure, while Content still holds the
                            // model built above.
                            var userContractorConnectionResponse = await _userContractorConnectionApi.GetContractorConnectionAsync(request.AccessToken, request.UserId);
                            if (userContractorConnectionResponse.StatusCode == 200)
                            {
                                var responseUserContractorConnection = _serialisationService.DeserializeObject<List<ContractorConnectionResponse>>(userContractorConnectionResponse.Content);
                                // Only the connection to the invited contractor decides which
                                // locations start selected.
                                var userContractorConnection = responseUserContractorConnection.FirstOrDefault(x => x.ContractorId == contractorId);
                                if (userContractorConnection != null)
                                {
                                    foreach (var location in responseData.Content.Locations)
                                    {
                                        // A location is pre-selected when its id is in that
                                        // connection's LocationIds; with no such connection, every
                                        // location stays unselected.
                                        location.IsSelected = userContractorConnection.LocationIds.Contains(location.LocationId);
                                    }
                                }
                                // Ids of locations already connected to any other contractor. The
                                // query is lazy, so it is evaluated again for each location tested
                                // in the Where below.
                                var locationIdsAlreadyShared = responseUserContractorConnection.Where(x => x.ContractorId != contractorId).SelectMany(x => x.LocationIds);
                                foreach (var location in responseData.Content.Locations.Where(x => locationIdsAlreadyShared.Contains(x.LocationId)))
                                {

                                    string sharedWithContractorName;
                                    try
                                    {
                                        // The name comes from the contractor list fetched first.
                                        // If the id is not in that list, FirstOrDefault returns
                                        // null, reading Name throws, and the catch uses "Unknown"
                                        // for that location only.
                                        var sharedWithContractorId = responseUserContractorConnection.First(x => x.LocationIds.Contains(location.LocationId)).ContractorId;
                                        sharedWithContractorName = responseContractor.FirstOrDefault(x => x.ContractorId == sharedWithContractorId).Name;
                                    }
                                    catch
                                    {
                                        sharedWithContractorName = "Unknown";
                                    }

                                    location.SharedWithContractorName = sharedWithContractorName;
                                    location.IsAlreadySharedElsewhere = true;
                                }

                                // This is the only path that returns Success from this method.
                                responseData.Status = ResponseStatus.Success;
                                return responseData;
                            }
                            break;
                        default:
                            break;

                    }
                }
                // Reached when the locations call or the connections call did not return 200.
                responseData.Status = ResponseStatus.Failed;
                responseData.ErrorResponse = new List<ErrorResponse>
                {
                    new ErrorResponse
                    {
                        Code = ErrorCode.Unknown,
                        Message = $"Unexpected error code returned from API."
                    }
                };

                return responseData;
            }
            catch (Exception e)
            {
                // Any exception in the chain, including failures to deserialise or to parse a
                // date, ends here with its message passed to the caller.
                responseData.Status = ResponseStatus.Failed;
                responseData.ErrorResponse = new List<ErrorResponse>
                {
                    new ErrorResponse
                    {
                        Code = ErrorCode.Unknown,
                        Message = $"{e.Message}"
                    }
                };
                return responseData;
            }
        }

        private DateTime? FormatStringToDateTime(string boilerMetadataInstallDate)
        {
            // A null or empty string gives null. Other text goes to Convert.ToDateTime, which
            // parses with the current culture and throws FormatException on text it cannot read;
            // that exception reaches the caller's catch block.
            return !String.IsNullOrEmpty(boilerMetadataInstallDate) ? Convert.ToDateTime(boilerMetadataInstallDate) : (DateTime?)null;
        }

        /// <summary>
        /// Writes boiler metadata first and then the contractor connection, so metadata can be
        /// saved even when the connection call later fails.
        /// </summary>
        public async Task<ResponseBase> SaveRemoteAccessSettings(SaveRemoteAccessSettingsRequest request)
        {
            RestSharp.Shim.IRestResponse response = null;
            var responseData = new ResponseBase();
            try
            {
                //save boiler meta-data if provided

                foreach (var boiler in request.LocationsMetadata)
                {
                    // LocationsMetadata is keyed by location id, and each location's gateway is
                    // looked up to get the Mac that the metadata API uses as its key. A location
                    // whose gateway call is not 200 is skipped without an error.
                    var gatewayResponse =
                        await _gatewayApi.GetGatewayByLocationIdAsync(request.AccessToken, boiler.Key);
                    if (gatewayResponse.StatusCode == 200)
                    {
                        var gatewayData =
                            _serialisationService
                                .DeserializeObject<List<GatewayResponse>>(gatewayResponse.Content)
                                .FirstOrDefault();
                        // The put's response is not inspected, so a rejected metadata write does
                        // not stop the save. If the gateway list was empty, gatewayData is null,
                        // reading Mac throws, and the method returns Failed before the connection
                        // is saved.
                        await _boilerMetadataApi.PutBoilerMetadataAsync(
                            request.AccessToken, gatewayData.Mac,
                            new UpdateBoilerMetadataRequest()
                            {
                                Brand = boiler.Value.BoilerBrandId,
                                Family = boiler.Value.BoilerFamilyId,
                                Model = boiler.Value.BoilerModelId,
                                SerialNumber = boiler.Value.SerialNumber,
                                InstallDate = boiler.Value.InstallYear
                            });
                    }
                }

                // Takes the access token as a parameter instead of capturing request.AccessToken,
                // so the wrapper decides which token each call uses. The request replaces the
                // contractor's location list with request.LocationIds.
                Func<string, Task<RestSharp.Shim.IRestResponse>> internalReauthenticator = accessToken =>
                {
                    return _userContractorConnectionApi.PutContractorConnectionAsync(accessToken,
                        request.UserId, new ContractorConnectionRequest()
                        {
                            ContractorId = request.ContractorId,
                            LocationIds = request.LocationIds.ToList()
                        });
                };
                var reauthenticationWrapper = await Reauthenticator(internalReauthenticator, request.RefreshToken, request.AccessToken);
                response = reauthenticationWrapper.Response;
                // When tokens were refreshed, the new pair is copied into the response so the
                // caller can store it.
                if (reauthenticationWrapper.Result == ReauthenticationResult.Reauthenticated)
                {
                    responseData.ReauthenticatedResponseBuilder(reauthenticationWrapper.AccessToken, reauthenticationWrapper.RefreshToken);
                }
                switch (response.StatusCode)
                {
                    // The connection API signals success with 204 No Content, so a 200 here would
                    // fall to the default branch and be treated as an error.
                    case 204:
                        responseData.Status = ResponseStatus.Success;
                        return responseData;
                    case 400:
                        // A 400 body is read as a list of error entries. An empty list is replaced
                        // by a single Unknown entry, so a caller always receives at least one
                        // error code.
                        var errors =
                            _serialisationService
                                .DeserializeObject<List<ErrorResponse>>(response.Content);
                        responseData.ErrorResponse =
                            !errors.Any()
                                ? new List<ErrorResponse>
                                {
                                    new ErrorResponse { Code = ErrorCode.Unknown }
                                }
                                : errors;
                        responseData.Status =
                            ResponseStatus.Failed;
                        return responseData;
                    // Every other status leaves the try block and is mapped by
                    // Helpers.GetBasicErrorCodes below.
                    default:
                        break;
                }
            }
            catch
            {
                // Unlike the view-model method, the exception message is not passed on; only
                // Unknown is returned.
                responseData.Status = ResponseStatus.Failed;
                responseData.ErrorResponse = new List<ErrorResponse>
                {
                    new ErrorResponse
                    {
                        Code = ErrorCode.Unknown
                    }
                };
                return responseData;
            }

            // Reached only through the default branch, so response has already been set by the
            // wrapper call.
            var errorCode = Helpers.GetBasicErrorCodes(response.StatusCode);
            return ReturnErrorResponseData(responseData, errorCode);
        }

        /// <summary>
        /// Follows the same reauthentication and status handling as SaveRemoteAccessSettings, but
        /// makes a single delete call and has no metadata step.
        /// </summary>
        public async Task<ResponseBase> DeleteContractorConnection(DeleteContractorConnectionRequest request)
        {
            RestSharp.Shim.IRestResponse response = null;
            var responseData = new ResponseBase();
            try
            {
                // The access token is a parameter so the wrapper controls which token is sent. The
                // contractor is identified by request.ContractorId for the given user.
                Func<string, Task<RestSharp.Shim.IRestResponse>> internalReauthenticator = accessToken =>
                {
                    return _userContractorConnectionApi.DeleteContractorConnectionAsync(accessToken,
                        request.UserId, request.ContractorId);
                };
                var reauthenticationWrapper = await Reauthenticator(internalReauthenticator, request.RefreshToken, request.AccessToken);
                response = reauthenticationWrapper.Response;
                if (reauthenticationWrapper.Result == ReauthenticationResult.Reauthenticated)
                {
                    responseData.ReauthenticatedResponseBuilder(reauthenticationWrapper.AccessToken, reauthenticationWrapper.RefreshToken);
                }
                switch (response.StatusCode)
                {
                    // 204 is the only status treated as a successful delete.
                    case 204:
                        responseData.Status = ResponseStatus.Success;
                        return responseData;
                    case 400:
                        // An empty 400 error list becomes a single Unknown entry, as in the save
                        // method.
                        var errors =
                            _serialisationService
                                .DeserializeObject<List<ErrorResponse>>(response.Content);
                        responseData.ErrorResponse =
                            !errors.Any()
                                ? new List<ErrorResponse>
                                {
                                    new ErrorResponse { Code = ErrorCode.Unknown }
                                }
                                : errors;
                        responseData.Status =
                            ResponseStatus.Failed;
                        return responseData;
                    default:
                        break;
                }
            }
            catch
            {
                responseData.Status = ResponseStatus.Failed;
                responseData.ErrorResponse = new List<ErrorResponse>
                {
                    new ErrorResponse
                    {
                        Code = ErrorCode.Unknown
                    }
                };
                return responseData;
            }

            // Maps any remaining status code through the shared helper into the base class's error
            // response.
            var errorCode = Helpers.GetBasicErrorCodes(response.StatusCode);
            return ReturnErrorResponseData(responseData, errorCode);
        }

        /// <summary>
        /// Returns a list of available boiler brands
        /// </summary>
        private async Task<ResponseData<GetBoilerBrandsResponse>> GetBoilerBrands(string accessToken)
        {
            // Reads the string array under the "brands" property of the response object. Unlike
            // the family and model methods, Status is set to Success even when the call is not
            // 200, and Content is then left unset.
            var responseData = new ResponseData<GetBoilerBrandsResponse>();
            try
            {
                var response = await _boilerMetadataApi.GetBrandsAsync(accessToken);
                if (response.StatusCode == 200)
                {
                    var jsonContent = JObject.Parse(response.Content);
                    // SelectToken returns null when "brands" is missing; the ToString call below
                    // then throws, and the catch returns Failed with that message.
                    var jsonBrands = jsonContent.SelectToken("brands");

                    var deserialisedSerialNumbers = _serialisationService
                        .DeserializeObject<List<string>>(jsonBrands.ToString());

                    var brands = deserialisedSerialNumbers.ToList();

                    responseData.Content = new GetBoilerBrandsResponse()
                    {
                        BoilerBrands = brands
                    };
                }
                // Status is Success on every path that does not throw, whatever status code the
                // API returned.
                responseData.Status = ResponseStatus.Success;
                return responseData;
            }
            catch (Exception ex)
            {
                responseData.Status = ResponseStatus.Failed;
                responseData.ErrorResponse = new List<ErrorResponse>
                {
                    new ErrorResponse
                    {
                        Code = ErrorCode.Unknown,
                        Message = $"{ex.Message}"
                    }
                };
                return responseData;
            }
        }

        /// <summary>
        /// Returns a list of boiler families for a given boiler brand
        /// </summary>
        /// <param name="request"></param>
        public async Task<ResponseData<GetBoilerFamiliesResponse>> GetBoilerFamilies(GetBoilerFamiliesRequest request)
        {
            // Public, but also called once per brand by GetGrantRemoteAccessViewModel, which keeps
            // only the results marked Success.
            var responseData = new ResponseData<GetBoilerFamiliesResponse>();
            try
            {
                // The brand string is passed to the API exactly as it came from the brands list.
                var response = await _boilerMetadataApi.GetFamiliesAsync(request.AccessToken, request.BoilerBrand);
                if (response.StatusCode == 200)
                {
                    var jsonContent = JObject.Parse(response.Content);
                    var jsonFamilies = jsonContent.SelectToken("families");

                    var deserialisedSerialNumbers = _serialisationService
                        .DeserializeObject<IList<string>>(jsonFamilies.ToString());

                    var families = deserialisedSerialNumbers.ToList();

                    // The requested brand is echoed back so the caller can find the matching brand
                    // entry by key after Task.WhenAll.
                    responseData.Content = new GetBoilerFamiliesResponse()
                    {
                        BoilerBrand = request.BoilerBrand,
                        Families = families
                    };
                    responseData.Status = ResponseStatus.Success;
                    return responseData;
                }
                // A non-200 is marked Failed with no ErrorResponse entries; the view-model caller
                // then skips this brand.
                responseData.Status = ResponseStatus.Failed;
                return responseData;
            }
            catch (Exception ex)
            {
                responseData.Status = ResponseStatus.Failed;
                responseData.ErrorResponse = new List<ErrorResponse>
                {
                    new ErrorResponse
                    {
                        Code = ErrorCode.Unknown,
                        Message = $"{ex.Message}"
                    }
                };
                return responseData;
            }
        }

        /// <summary>
        /// Returns a list of boiler models, for a given boiler brand and family
        /// </summary>
        /// <param name="request"></param>
        private async Task<ResponseData<GetBoilerModelsResponse>> GetBoilerModels(GetBoilerModelsRequest request)
        {
            // Takes a brand and a family, reads the "models" array, and echoes both keys back so
            // the caller can place the models in the right part of the brand tree.
            var responseData = new ResponseData<GetBoilerModelsResponse>();
            try
            {
                var response = await _boilerMetadataApi.GetModelsAsync(request.AccessToken, request.BoilerBrand, request.BoilerFamily);
                if (response.StatusCode == 200)
                {
                    var jsonContent = JObject.Parse(response.Content);
                    // As with brands and families, a missing "models" property leads to an
                    // exception that the catch turns into Failed.
                    var jsonModels = jsonContent.SelectToken("models");
                    var deserialisedSerialNumbers = _serialisationService
                        .DeserializeObject<List<string>>(jsonModels.ToString());

                    var models = deserialisedSerialNumbers.ToList();

                    responseData.Content = new GetBoilerModelsResponse()
                    {
                        BoilerBrand = request.BoilerBrand,
                        BoilerFamily = request.BoilerFamily,
                        Models = models
                    };
                    responseData.Status = ResponseStatus.Success;
                    return responseData;
                }
                // A non-200 is marked Failed with no error entries; the caller leaves that family
                // without models.
                responseData.Status = ResponseStatus.Failed;
                return responseData;
            }
            catch (Exception ex)
            {
                responseData.Status = ResponseStatus.Failed;
                responseData.ErrorResponse = new List<ErrorResponse>
                {
                    new ErrorResponse
                    {
                        Code = ErrorCode.Unknown,
                        Message = $"{ex.Message}"
                    }
                };
                return responseData;
            }
        }
    }
}
