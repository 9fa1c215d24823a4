/*
 * Reads and writes weekly heating-zone and hot-water schedules through a remote API and turns the
 * API's replies into the facade's response objects. Each public method passes its API call, as a
 * function of the access token, to the inherited Reauthenticator together with the caller's
 * tokens, copies any renewed tokens onto the response, then branches on the HTTP status. A success
 * is mapped into the shared day and switchpoint models, known API error codes become ErrorCode
 * values, and other statuses go through Helpers.GetBasicErrorCodes. The two Update methods confirm
 * a save by polling a comm task through PollCommTask, while the two Save methods report OK on the
 * 201 alone. GetLocationWeekSchedule reads a location's installation info first and then fetches
 * every zone and hot-water schedule concurrently, padding day lists with empty days for weekdays
 * the API left out.
 */
using Honeywell.DataServices.Common.Facades.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using Lantalia.ApiWrapper;
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Models;
using System.Net.Http;
using Lantalia.DataServices.Utilities;
using Lantalia.DataServices.Facades.Interfaces;
using System.Data;
using Lantalia.DataServices.Facades.Models.RequestResponses.App;
using Lantalia.DataServices.Facades.Models.Enums;
using RenleTec.WebApi.Models.EMEA.TemperatureZone.Enums;
using System.Threading.Tasks;
using RenleTec.WebApi.Models.EMEA.TemperatureZone.Requests;
using RenleTec.WebApi.Models.EMEA.TemperatureZone.Response;
using RenleTec.WebApi.Models.EMEA.DomesticHotWater.Requests;
using RenleTec.WebApi.Models.EMEA.DomesticHotWater.Responses;
using RenleTec.WebApi.Models.EMEA.DomesticHotWater.Enums;
using Melralix.Status.Facade.Interfaces;
using RenleTec.WebApi.Models.EMEA.Common.Enums;
using RenleTec.WebApi.Models.EMEA.Common.Responses;
using Lantalia.DataServices.Facades.Models.RequestResponses.Shared;
using RestSharp.Shim;
using Jallavik.Utilities;
using RenleTec.WebApi.Models.EMEA.Location.Responses;
using DayOfWeek = System.DayOfWeek;
using RecordCreatedResponse = RenleTec.WebApi.Models.EMEA.Common.Responses.RecordCreatedResponse;

namespace Lantalia.DataServices.Facades.Lantalia.AppFacade
{
    /// <summary>
    /// Holds no per-request state. Every field is set once in the constructor, and each method
    /// keeps its work in locals. Token refresh comes from the base class through Reauthenticator,
    /// which returns the API response, a result flag and, when refreshed, the new token pair.
    /// </summary>
    public class SchedulingFacade : ReAutheticationFacade, ISchedulingFacade
    {
        /// <summary>
        /// Turns response bodies into typed models. Every success body and error body in this class
        /// goes through it.
        /// </summary>
        private readonly ISerialisationService _serialisationService;
        /// <summary>
        /// Used to read and write single zone schedules, and for the per-zone reads in
        /// GetLocationWeekSchedule.
        /// </summary>
        private readonly ITemperatureZoneScheduleApi _temperatureZoneScheduleApi;
        /// <summary>
        /// Used to read and write hot-water schedules, and for the per-device reads in
        /// GetLocationWeekSchedule.
        /// </summary>
        private readonly IDomesticHotWaterScheduleApi _domesticHotWaterScheduleApi;
        /// <summary>
        /// Only PollCommTask uses this, to ask for the state of the task created by an accepted
        /// schedule update.
        /// </summary>
        private readonly ICommTasksApi _commTasksApi;
        /// <summary>
        /// Only GetLocationWeekSchedule uses this, to list a location's gateways, control systems,
        /// zones and hot-water devices.
        /// </summary>
        private readonly ILocationInstallationInfoApi _locationInstallationInfoApi;
        /// <summary>
        /// Upper bound on waiting polls in PollCommTask. A final state or a 404 ends polling
        /// sooner.
        /// </summary>
        private const int CommTaskMaximumAttempts = 30;
        /// <summary>
        /// Milliseconds passed to Task.Delay between polls, so 30 waiting attempts add up to 150000
        /// ms.
        /// </summary>
        private const int CommTaskRetryDelay = 5000;
        /// <summary>
        /// The authorisation and status facades go only to the base class, which supplies
        /// Reauthenticator. The other dependencies are kept for this class's own calls.
        /// </summary>
        public SchedulingFacade(ISerialisationService serialisationService,
                                ITemperatureZoneScheduleApi temperatureZoneScheduleApi,
                                IDomesticHotWaterScheduleApi domesticHotWaterScheduleApi,
                                ICommTasksApi commTasksApi,
                                ILocationInstallationInfoApi locationInstallationInfoApi,
                                IAuthorisationFacade authorisationFacade,
                                IMelralixStatusFacade melralixStatusFacade) :base(authorisationFacade, melralixStatusFacade)
        {
            _serialisationService = serialisationService;
            _temperatureZoneScheduleApi = temperatureZoneScheduleApi;
            _domesticHotWaterScheduleApi = domesticHotWaterScheduleApi;
            _commTasksApi = commTasksApi;
            _locationInstallationInfoApi = locationInstallationInfoApi;
        }

        /// <summary>
        /// Returns one zone's week as ScheduleZoneDay entries in System.DayOfWeek terms, marked as
        /// Thermostat switchpoints. The result is OK with content on 200, InternalError with a
        /// mapped code on 400, a basic error code on any other status, and UnhandledException if
        /// anything in the try block throws, such as a body that fails to deserialise.
        /// </summary>
        public async Task<ResponseData<ZoneWeekScheduleResponse>> GetZoneWeekSchedule(ZoneWeekScheduleRequest request)
        {
            // Create the response to be returned at the end
            var responseData = new ResponseData<ZoneWeekScheduleResponse>();
            // Declared outside the try block so the fallback after the catch can read it. That
            // fallback runs only when the try block finished without returning, so response is
            // always assigned there.
            IRestResponse response;

            try
            {
                //First reauthenticate
        ReauthenticationWrapper authResult = await Reauthenticator(accessToken => _temperatureZoneScheduleApi.GetScheduleAsync(accessToken, request.ZoneId), request.RefreshToken, request.AccessToken);

                // From here on only this response is inspected. The wrapper's Result only decides
                // whether new tokens are copied.
                response = authResult.Response;

                // After a token refresh, the new access and refresh tokens are put on the
                // response, so the caller can replace the ones it holds.
                if (authResult.Result == ReauthenticationResult.Reauthenticated)
                {
                    // Tokens are copied before any status check, so a refreshed pair reaches the
                    // caller even when the schedule read itself fails with 400, another status or
                    // an exception later in the try block.
                    responseData.ReauthenticatedResponseBuilder(authResult.AccessToken, authResult.RefreshToken);
                }

                if (response.StatusCode == 200)
                {
                    // If the body's DailySchedules, or a day's Switchpoints, is null, the Select
                    // calls below throw and the catch turns that into UnhandledException.
                    var scheduleResponseBody = _serialisationService.DeserializeObject<TemperatureZoneScheduleResponse>(response.Content);

                    responseData.Status = ResponseStatus.OK;
                    // Temperature wins over HeatSetpoint when it is present. Temperature 21 with
                    // HeatSetpoint 19 gives 21, while Temperature null with HeatSetpoint 19 gives
                    // 19. CoolSetpoint and TimeOfDay pass through unchanged.
                    responseData.Content = new ZoneWeekScheduleResponse()
                    {
                        DailySchedules = scheduleResponseBody.DailySchedules.Select(d => new ScheduleZoneDay
                        {
                            DayOfWeek = Helpers.ConvertLantaliaDayOfWeekToDayOfWeek(d.DayOfWeek), 
                            SwitchPoints = d.Switchpoints.Select(s => new ScheduleZoneSwitchPoint
                            {
                                HeatSetpoint = s.Temperature != null ? s.Temperature : s.HeatSetpoint,
                                CoolSetpoint = s.CoolSetpoint, 
                                TimeOfDay = s.TimeOfDay,
                                DeviceType = DeviceType.Thermostat
                            }).ToList()
                        }).ToList()
                    };

                    // Add any missing days to the response
                    // The api may not have returned a switchpoint for every day
                    if (responseData.Content.DailySchedules.Count != 7)
                    {
                        // Enum.GetValues yields Sunday through Saturday. Only days not already
                        // present are appended, at the end of the list.
                        foreach (DayOfWeek dayOfWeek in Enum.GetValues(typeof(DayOfWeek)))
                        {
                            // All is true when no entry yet has this day. Because days are
                            // appended while the loop runs, the list keeps API order followed by
                            // the missing days. For example, Monday and Wednesday from the API
                            // give Monday, Wednesday, Sunday, Tuesday, Thursday, Friday, Saturday.
                            if (responseData.Content.DailySchedules.All(x => x.DayOfWeek != dayOfWeek))
                            {
                                // An added day gets an empty SwitchPoints list rather than null,
                                // so callers can iterate every day without a null check.
                                responseData.Content.DailySchedules.Add(new ScheduleZoneDay
                                {
                                    DayOfWeek = dayOfWeek, 
                                    SwitchPoints = new List<ScheduleZoneSwitchPoint>() 
                                });
                            }
                        }
                    }

                    return responseData;
                }

                // Only 400 bodies are read for API error codes here. A 404 falls through to
                // GetBasicErrorCodes below.
                if (response.StatusCode == 400)
                {
                    // If the deserialiser yields null instead of a list, FirstOrDefault throws on
                    // the null source and the catch returns UnhandledException.
                    var errors = _serialisationService.DeserializeObject<List<ApiErrorResponse>>(response.Content);
                    // Only the first API error is used. Any further errors in the body are
                    // dropped, so ErrorResponse holds at most one entry in this branch.
                    var error = errors.FirstOrDefault();

                    // A 400 with an empty error list leaves ErrorResponse null, but the status is
                    // still InternalError.
                    if (error != null)
                    {
                        responseData.ErrorResponse = new List<ErrorResponse>();

                        // Two API codes have matching facade codes. Every other code becomes
                        // UnhandledException.
                        switch (error.Code)
                        {
                            case ApiErrorResponseCode.ScheduleNotFound:
                                responseData.ErrorResponse.Add(new ErrorResponse()
                                {
                                    Code = ErrorCode.ScheduleNotFound
                                });
                                break;
                            case ApiErrorResponseCode.TemperatureZoneNotFound:
                                responseData.ErrorResponse.Add(new ErrorResponse()
                                {
                                    Code = ErrorCode.TemperatureZoneNotFound
                                });
                                break;
                            default:
                                responseData.ErrorResponse.Add(new ErrorResponse()
                                {
                                    Code = ErrorCode.UnhandledException
                                });
                                break;
                        }
                    }

                    responseData.Status = ResponseStatus.InternalError;

                    return responseData;
                }
            }
            catch (Exception)
            {
                // Any exception from the reauthentication call, deserialisation or mapping ends up
                // here. The exception object is not kept on the response.
                responseData.Status = ResponseStatus.InternalError;
                // ErrorResponse is replaced outright, so any list started before the exception is
                // discarded.
                responseData.ErrorResponse = new List<ErrorResponse>
                {
                  new ErrorResponse()
                  {
                    Code = ErrorCode.UnhandledException
                  }
                };
                return responseData;
            }

            // Statuses other than 200 and 400 are reduced to a basic error code from the status
            // and body.
            ErrorCode errorCode = Helpers.GetBasicErrorCodes(response.StatusCode, response.Content);
            return ReturnErrorResponseData<ZoneWeekScheduleResponse>(responseData, errorCode);
        }

        /// <summary>
        /// Sends a full week for one zone and waits for the controller to confirm it. The request
        /// model is built inside the try block, so a null day or switchpoint list in the request
        /// becomes UnhandledException instead of an exception thrown to the caller.
        /// </summary>
        public async Task<ResponseBase> UpdateZoneWeekSchedule(UpdateZoneWeekScheduleRequest request)
        {
            TemperatureZoneScheduleRequest requestModel;
            var responseData = new ResponseBase();
            IRestResponse response;

            try
            {
                // Days are converted back to the API's day enum by the helper that mirrors the one
                // used in GetZoneWeekSchedule. Switchpoints carry heat, cool and time only, with
                // no fan mode, unlike SaveZoneWeekSchedule.
                requestModel = new TemperatureZoneScheduleRequest()
                {
                    DailySchedules = request.DailySchedules.Select(d => new TemperatureZoneScheduleDayRequest
                    {
                       DayOfWeek = Helpers.ConvertDayOfWeekToLantaliaDayOfWeek(d.DayOfWeek), 
                       Switchpoints = d.SwitchPoints.Select(s => new TemperatureZoneScheduleSwitchpointRequest
                       {
                          TimeOfDay = s.TimeOfDay, 
                          HeatSetpoint = s.HeatSetpoint, 
                          CoolSetpoint = s.CoolSetpoint
                       }).ToList()
                    }).ToList()
                };
                //Reauthenticate
        ReauthenticationWrapper authResult = await Reauthenticator(accessToken => _temperatureZoneScheduleApi.PutScheduleAsync(accessToken, request.ZoneId, requestModel), request.RefreshToken, request.AccessToken);

                response = authResult.Response;

                if (authResult.Result == ReauthenticationResult.Reauthenticated)
                {
                    // This is the same token copy as in the read methods. It happens before
                    // polling, so the tokens are on the response whatever the poll returns.
                    responseData.ReauthenticatedResponseBuilder(authResult.AccessToken, authResult.RefreshToken);
                }

                // The API answers a save with 201 and a record id. The save counts as done only
                // once the controller confirms it, so the method polls the comm task rather than
                // returning OK at this point.
                if (response.StatusCode == 201)
                {
                    // Only the Id of the created record is used. It names the comm task that
                    // PollCommTask asks about.
                    var recordCreatedResponse = _serialisationService.DeserializeObject<RecordCreatedResponse>(response.Content);

                    // These are copies of the class constants, passed explicitly although they
                    // equal PollCommTask's defaults.
                    var maximumAttempts = CommTaskMaximumAttempts;
                    var waitTime = CommTaskRetryDelay;

                    // After a refresh, the new access token is used for polling, because the
                    // request still carries the token that was in use before the refresh.
                    // Otherwise the caller's token is reused.
                    var pollResult = await PollCommTask(recordCreatedResponse.Id, authResult.Result == ReauthenticationResult.Reauthenticated ? authResult.AccessToken : request.AccessToken, maximumAttempts, waitTime);

                    // Failed, NotFound and Pending all map to FailedToSaveSchedule. Only a
                    // confirmed Succeeded is reported as OK.
                    if (pollResult == CommTaskResult.Succeeded)
                    {
                        responseData.Status = ResponseStatus.OK;
                        return responseData;
                    }

                    // The API had already accepted the request with 201 at this point, so
                    // FailedToSaveSchedule here means the confirmation step did not report
                    // success.
                    responseData.ErrorResponse = new List<ErrorResponse>()
                    {
                        new ErrorResponse()
                        {
                            Code = ErrorCode.FailedToSaveSchedule
                        }
                    };
                    responseData.Status = ResponseStatus.InternalError;
                    return responseData;
                }

                // Saves read API error codes from both 400 and 404 bodies. The get methods read
                // them only from 400.
                if (response.StatusCode == 400 || response.StatusCode == 404)
                {
                    // Empty lists and null results are handled as in GetZoneWeekSchedule, and only
                    // the first error's code is mapped.
                    var errors = _serialisationService.DeserializeObject<List<ApiErrorResponse>>(response.Content);
                    var error = errors.FirstOrDefault();

                    // If the error list is empty, ErrorResponse stays null, but the status is
                    // still InternalError.
                    if (error != null)
                    {
                        responseData.ErrorResponse = new List<ErrorResponse>();

                        // Four API codes map one to one. Any other code, including
                        // TemperatureZoneNotFound, becomes FailedToSaveSchedule rather than
                        // UnhandledException.
                        switch (error.Code)
                        {
                            case ApiErrorResponseCode.InvalidTimeOfDay:
                                responseData.ErrorResponse.Add(new ErrorResponse
                                {
                                    Code = ErrorCode.InvalidTimeOfDay
                                });
                                break;
                            case ApiErrorResponseCode.InvalidTemperatureZoneSwitchpointCount:
                                responseData.ErrorResponse.Add(new ErrorResponse
                                {
                                    Code = ErrorCode.InvalidTemperatureZoneSwitchpointCount
                                });
                                break;
                            case ApiErrorResponseCode.ScheduleNotFound:
                                responseData.ErrorResponse.Add(new ErrorResponse
                                {
                                    Code = ErrorCode.ScheduleNotFound
                                });
                                break;
                            case ApiErrorResponseCode.DuplicatedDayOfWeek:
                                responseData.ErrorResponse.Add(new ErrorResponse
                                {
                                    Code = ErrorCode.DuplicatedDayOfWeek
                                });
                                break;
                            default:
                                responseData.ErrorResponse.Add(new ErrorResponse()
                                {
                                    Code = ErrorCode.FailedToSaveSchedule
                                });
                                break;
                        }
                    }

                    // InternalError is set for every 400 or 404, whether or not an error code was
                    // found.
                    responseData.Status = ResponseStatus.InternalError;

                    return responseData;
                }
            }
            catch (Exception)
            {
                // Exceptions from building the request model, the API call, deserialisation or
                // anything awaited inside PollCommTask all end up here.
                responseData.Status = ResponseStatus.InternalError;
                responseData.ErrorResponse = new List<ErrorResponse>
                {
                  new ErrorResponse()
                  {
                    Code = ErrorCode.UnhandledException
                  }
                };
                return responseData;
            }
            // Statuses not handled above, such as 401 or 500, are reduced to a basic error code
            // from the status and body.
            ErrorCode errorCode = Helpers.GetBasicErrorCodes(response.StatusCode, response.Content);
            return ReturnErrorResponseData(responseData, errorCode);
        }

        /// <summary>
        /// Reads a hot-water week with the same flow and error mapping as GetZoneWeekSchedule.
        /// request.ZoneId is sent as the hot-water device id, and each switchpoint carries a
        /// HotWaterState instead of setpoints.
        /// </summary>
        public async Task<ResponseData<ZoneWeekScheduleResponse>> GetHotWaterWeekSchedule(ZoneWeekScheduleRequest request)
        {
            // Create the response to be returned at the end
            var responseData = new ResponseData<ZoneWeekScheduleResponse>();
            IRestResponse response;

            try
            {            
                //Reauthenticate
        ReauthenticationWrapper authResult = await Reauthenticator(accessToken => _domesticHotWaterScheduleApi.GetScheduleAsync(accessToken, request.ZoneId), request.RefreshToken, request.AccessToken);

                response = authResult.Response;

                if (authResult.Result == ReauthenticationResult.Reauthenticated)
                {
                    responseData.ReauthenticatedResponseBuilder(authResult.AccessToken, authResult.RefreshToken);
                }

                if (response.StatusCode == 200)
                {
                    // Deserialised as a hot-water schedule, whose switchpoints hold a DhwState
                    // rather than temperatures.
                    var scheduleResponseBody = _serialisationService.DeserializeObject<DomesticHotWaterScheduleResponse>(response.Content);

                    responseData.Status = ResponseStatus.OK;
                    // HotWaterState comes from the API's DhwState through a helper, and
                    // HeatSetpoint and CoolSetpoint stay unset. The location read differs: it puts
                    // the state's numeric value into HeatSetpoint.
                    responseData.Content = new ZoneWeekScheduleResponse()
                    {
                        DailySchedules = scheduleResponseBody.DailySchedules.Select(d => new ScheduleZoneDay
                        {
                            DayOfWeek = Helpers.ConvertLantaliaDayOfWeekToDayOfWeek(d.DayOfWeek), 
                            SwitchPoints = d.Switchpoints.Select(s => new ScheduleZoneSwitchPoint
                            {
                                HotWaterState = Helpers.ConvertDhwSetPointModeToThermostatMode(s.DhwState), 
                                TimeOfDay = s.TimeOfDay, 
                                DeviceType = DeviceType.HotWater
                            }).ToList()
                        }).ToList()
                    };

                    // Add any missing days to the response
                    // The api may not have returned a switchpoint for every day
                    if (responseData.Content.DailySchedules.Count != 7)
                    {
                        // This is the same padding as in the zone read. Missing weekdays are
                        // appended in Sunday-to-Saturday order after the days the API returned.
                        foreach (DayOfWeek dayOfWeek in Enum.GetValues(typeof(DayOfWeek)))
                        {
                            if (responseData.Content.DailySchedules.All(x => x.DayOfWeek != dayOfWeek))
                            {
                                responseData.Content.DailySchedules.Add(new ScheduleZoneDay
                                {
                                    DayOfWeek = dayOfWeek, 
                                    SwitchPoints = new List<ScheduleZoneSwitchPoint>() 
                                });
                            }
                        }
                    }

                    return responseData;
                }

                if (response.StatusCode == 400)
                {
                    // As in the zone read, only 400 bodies are inspected, and the mapping is the
                    // same, including TemperatureZoneNotFound.
                    var errors = _serialisationService.DeserializeObject<List<ApiErrorResponse>>(response.Content);
                    var error = errors.FirstOrDefault();

                    if (error != null)
                    {
                        responseData.ErrorResponse = new List<ErrorResponse>();

                        switch (error.Code)
                        {
                            case ApiErrorResponseCode.ScheduleNotFound:
                                responseData.ErrorResponse.Add(new ErrorResponse()
                                {
                                    Code = ErrorCode.ScheduleNotFound
                                });
                                break;
                            case ApiErrorResponseCode.TemperatureZoneNotFound:
                                responseData.ErrorResponse.Add(new ErrorResponse()
                                {
                                    Code = ErrorCode.TemperatureZoneNotFound
                                });
                                break;
                            default:
                                responseData.ErrorResponse.Add(new ErrorResponse()
                                {
                                    Code = ErrorCode.UnhandledException
                                });
                                break;
                        }
                    }

                    responseData.Status = ResponseStatus.InternalError;

                    return responseData;
                }
            }
            catch (Exception)
            {
                // Any exception in the read or the mapping gives UnhandledException, and the
                // exception object is dropped.
                responseData.Status = ResponseStatus.InternalError;
                responseData.ErrorResponse = new List<ErrorResponse>
                {
                  new ErrorResponse()
                  {
                    Code = ErrorCode.UnhandledException
                  }
                };
                return responseData;
            }
            // Reached only when the status was neither 200 nor 400 and nothing threw.
            ErrorCode errorCode = Helpers.GetBasicErrorCodes(response.StatusCode, response.Content);
            return ReturnErrorResponseData<ZoneWeekScheduleResponse>(responseData, errorCode);
        }

        /// <summary>
        /// Writes a hot-water week and polls the resulting comm task. It shares
        /// UpdateZoneWeekSchedule's request type, status handling and error mapping, and only the
        /// switchpoint content differs.
        /// </summary>
        public async Task<ResponseBase> UpdateHotWaterWeekSchedule(UpdateZoneWeekScheduleRequest request)
        {
            DomesticHotWaterScheduleRequest requestModel;
            var responseData = new ResponseBase();
            IRestResponse response;

            try
            {
                // Each switchpoint sends a time and a DhwState. A null HotWaterState becomes the
                // enum's default value through GetValueOrDefault before conversion, so a missing
                // state is still sent rather than rejected here.
                requestModel = new DomesticHotWaterScheduleRequest()
                {
                    DailySchedules = request.DailySchedules.Select(d => new DomesticHotWaterScheduleDayRequest
                    {
                      DayOfWeek = Helpers.ConvertDayOfWeekToLantaliaDayOfWeek(d.DayOfWeek), 
                      Switchpoints = d.SwitchPoints.Select(s => new DomesticHotWaterScheduleSwitchpointRequest
                      {
                        TimeOfDay = s.TimeOfDay,
                        DhwState = Helpers.ConvertThermostatModeToLantaliaDhwSetPointMode(s.HotWaterState.GetValueOrDefault())
                      }).ToList()
                    }).ToList()
                };
                //Reauthenticate
        ReauthenticationWrapper authResult = await Reauthenticator(accessToken => _domesticHotWaterScheduleApi.PutScheduleAsync(accessToken, request.ZoneId, requestModel), request.RefreshToken, request.AccessToken);

                response = authResult.Response;

                if (authResult.Result == ReauthenticationResult.Reauthenticated)
                {
                    responseData.ReauthenticatedResponseBuilder(authResult.AccessToken, authResult.RefreshToken);
                }

                // Like the zone update, a 201 starts polling with the same 30 by 5000 ms budget.
                // OK is returned only when the comm task succeeds.
                if (response.StatusCode == 201)
                {
                    // The record Id identifies the comm task. The poll call below makes the same
                    // token choice as the zone update.
                    var recordCreatedResponse = _serialisationService.DeserializeObject<RecordCreatedResponse>(response.Content);
                    var maximumAttempts = CommTaskMaximumAttempts;
                    var waitTime = CommTaskRetryDelay;

                    var pollResult = await PollCommTask(recordCreatedResponse.Id, authResult.Result == ReauthenticationResult.Reauthenticated ? authResult.AccessToken : request.AccessToken, maximumAttempts, waitTime);

                    if (pollResult == CommTaskResult.Succeeded)
                    {
                        responseData.Status = ResponseStatus.OK;
                        return responseData;
                    }

                    responseData.ErrorResponse = new List<ErrorResponse>() {
                      new ErrorResponse()
                      {
                        Code = ErrorCode.FailedToSaveSchedule
                      }
                    };
                    responseData.Status = ResponseStatus.InternalError;
                    return responseData;
                }

                if (response.StatusCode == 400 || response.StatusCode == 404)
                {
                    var errors = _serialisationService.DeserializeObject<List<ApiErrorResponse>>(response.Content);
                    var error = errors.FirstOrDefault();

                    if (error != null)
                    {
                        responseData.ErrorResponse = new List<ErrorResponse>();

                        // The mapped codes match UpdateZoneWeekSchedule exactly, and any unlisted
                        // code gives FailedToSaveSchedule.
                        switch (error.Code)
                        {
                            case ApiErrorResponseCode.InvalidTimeOfDay:
                                responseData.ErrorResponse.Add(new ErrorResponse
                                {
                                    Code = ErrorCode.InvalidTimeOfDay
                                });
                                break;
                            case ApiErrorResponseCode.InvalidTemperatureZoneSwitchpointCount:
                                responseData.ErrorResponse.Add(new ErrorResponse
                                {
                                    Code = ErrorCode.InvalidTemperatureZoneSwitchpointCount
                                });
                                break;
                            case ApiErrorResponseCode.ScheduleNotFound:
                                responseData.ErrorResponse.Add(new ErrorResponse
                                {
                                    Code = ErrorCode.ScheduleNotFound
                                });
                                break;
                            case ApiErrorResponseCode.DuplicatedDayOfWeek:
                                responseData.ErrorResponse.Add(new ErrorResponse
                                {
                                    Code = ErrorCode.DuplicatedDayOfWeek
                                });
                                break;
                            default:
                                responseData.ErrorResponse.Add(new ErrorResponse()
                                {
                                    Code = ErrorCode.FailedToSaveSchedule
                                });
                                break;
                        }
                    }

                    responseData.Status = ResponseStatus.InternalError;

                    return responseData;
                }
            }
            catch (Exception)
            {
                // Exceptions from building the model, the API call or polling all give
                // UnhandledException.
                responseData.Status = ResponseStatus.InternalError;
                responseData.ErrorResponse = new List<ErrorResponse>
                {
                  new ErrorResponse()
                  {
                    Code = ErrorCode.UnhandledException
                  }
                };
                return responseData;
            }
            // Reached for statuses other than 201, 400 and 404 when nothing threw.
            ErrorCode errorCode = Helpers.GetBasicErrorCodes(response.StatusCode, response.Content);
            return ReturnErrorResponseData(responseData, errorCode);
        }

        /// <summary>
        /// Gets all location daily schedules for a location by location id
        /// </summary>
        public async Task<ResponseData<LocationWeekScheduleResponse>> GetLocationWeekSchedule(LocationWeekScheduleRequest request)
        {
            // Filled in stages: tokens after reauthentication, then LocationId, then one
            // ScheduleZone per zone followed by one per hot-water device.
            var responseData = new ResponseData<LocationWeekScheduleResponse>();
            IRestResponse response;

            try
            {
                //Reauthenticate
        ReauthenticationWrapper authResult = await Reauthenticator(accessToken => _locationInstallationInfoApi.GetInstallationInfoByLocationIdAndIncludeTemperatureControlSystemsAsync(accessToken, request.LocationId, true), request.RefreshToken, request.AccessToken);

                // Only the installation-info call goes through reauthentication. Its status alone
                // decides between building content and the error path at the end.
                response = authResult.Response;

                if (authResult.Result == ReauthenticationResult.Reauthenticated)
                {
                    responseData.ReauthenticatedResponseBuilder(authResult.AccessToken, authResult.RefreshToken);
                }

                if (response.StatusCode == 200)
                {
                    responseData.Status = ResponseStatus.OK;
                    // Gateways, control systems and zones are walked with nested from clauses, so
                    // a null collection at any level throws and the catch returns
                    // UnhandledException.
                    var installationInfo = _serialisationService.DeserializeObject<LocationInstallationInfoResponse>(response.Content);

                    // Zones from every gateway and control system are flattened and sorted by
                    // name. The array index is the link between each zone and its schedule task
                    // below, so the order must not change between building the tasks and reading
                    // the results. A zone without schedule capabilities gets -1 for both
                    // switchpoint limits and is marked as not programmable.
                    var zones = (from g in installationInfo.Gateways from t in g.TemperatureControlSystems from z in t.Zones select z).OrderBy(x => x.Name).Select(x => x.ScheduleCapabilities != null ? 
                        new { x.ZoneId, x.Name, MinSwitchpointsPerDay = x.ScheduleCapabilities.MinSwitchpointsPerDay, MaxSwitchpointsPerDay = x.ScheduleCapabilities.MaxSwitchpointsPerDay, Programmable = true } :
                        new { x.ZoneId, x.Name, MinSwitchpointsPerDay = -1, MaxSwitchpointsPerDay = -1, Programmable = false }).ToArray();
                    // Sized to the zone array so each task slot lines up with zones[i]. Count() on
                    // an array equals its Length.
                    var zoneTasks = new System.Threading.Tasks.Task<IRestResponse>[zones.Count()];

                    for (int i = 0; i < zoneTasks.Count(); i++)
                    {
                        // All zone and hot-water schedule requests are started before any is
                        // awaited, so they run at the same time. These calls use the incoming
                        // access token directly, not through the reauthenticating wrapper.
                        zoneTasks[i] = _temperatureZoneScheduleApi.GetScheduleAsync(request.AccessToken, zones[i].ZoneId);
                    }

                    // Each control system contributes at most one hot-water entry. Every entry is
                    // named "DHW", and the same -1 limit rule applies when capabilities are
                    // missing.
                    var dhwIds = (from g in installationInfo.Gateways from t in g.TemperatureControlSystems where t.DHW != null select t.DHW).Select(x => x.ScheduleCapabilitiesResponse != null ? 
                        new { DhwId = x.DhwId, Name = "DHW", x.ScheduleCapabilitiesResponse.MinSwitchpointsPerDay, x.ScheduleCapabilitiesResponse.MaxSwitchpointsPerDay, Programmable = true } :
                        new { DhwId = x.DhwId, Name = "DHW", MinSwitchpointsPerDay = -1, MaxSwitchpointsPerDay = -1, Programmable = false }).ToArray();
                    // Hot-water tasks use the same index pairing as zones: dhwTasks[i] belongs to
                    // dhwIds[i].
                    var dhwTasks = new System.Threading.Tasks.Task<IRestResponse>[dhwIds.Count()];

                    for (int i = 0; i < dhwTasks.Count(); i++)
                    {
                        // Started at once, like the zone requests, so they also overlap with
                        // those.
                        dhwTasks[i] = _domesticHotWaterScheduleApi.GetScheduleAsync(request.AccessToken, dhwIds[i].DhwId);
                    }

                    //Call concurrently, don't await for individual responses
                    await Task.WhenAll(zoneTasks);
                    // Every task has finished by this point, so reading Result below does not
                    // block. An empty array completes at once, so a location with no zones or no
                    // hot water passes straight through. If a zone task faults, the first await
                    // throws and the hot-water tasks are not awaited here.
                    await Task.WhenAll(dhwTasks);

                    //Zone responses

                    responseData.Content = new LocationWeekScheduleResponse()
                    {
                        LocationId = request.LocationId,
                    };

                    // Results are read in array order, so ZoneSchedules lists zones sorted by
                    // name, each paired with its result through the shared index i.
                    for (int i = 0; i < zoneTasks.Count(); i++)
                    {
                        // A failed schedule call for one zone does not fail the whole location.
                        // The zone is still listed, with HasSchedule false and no days, so the
                        // caller sees every zone.
                        if (zoneTasks[i].Result.StatusCode == 200)
                        {
                            // Days and switchpoints follow the single-zone read, with two
                            // differences: switchpoints with no cool, heat or temperature value
                            // are dropped, and FanMode is converted and kept. For example, a day
                            // with four switchpoints where one has all three values null comes
                            // back with three.
                            var scheduleResponseBody = _serialisationService.DeserializeObject<TemperatureZoneScheduleResponse>(zoneTasks[i].Result.Content);

                            // IsProgrammable and the switchpoint limits come from the installation
                            // info, so a zone without capabilities reports -1, -1 and false even
                            // when its schedule loaded.
                            responseData.Content.ZoneSchedules.Add(new ScheduleZone()
                            {
                                ZoneId = zones[i].ZoneId,
                                ZoneName = zones[i].Name,
                                ScheduleMinSetPoints = zones[i].MinSwitchpointsPerDay,
                                ScheduleMaxSetPoints = zones[i].MaxSwitchpointsPerDay,
                                IsProgrammable = zones[i].Programmable,
                                HasSchedule = true,
                                DailySchedules = scheduleResponseBody.DailySchedules.Select(d => new ScheduleZoneDay
                                {
                                    DayOfWeek = Helpers.ConvertLantaliaDayOfWeekToDayOfWeek(d.DayOfWeek),
                                    SwitchPoints = d.Switchpoints.Where(x => x.CoolSetpoint != null || x.HeatSetpoint != null || x.Temperature != null).Select(s => new ScheduleZoneSwitchPoint
                                    {
                                        HeatSetpoint = s.Temperature != null ? s.Temperature : s.HeatSetpoint,
                                        CoolSetpoint = s.CoolSetpoint,
                                        FanMode = Helpers.ConvertLantaliaFanModeToFanMode(s.FanMode),
                                        TimeOfDay = s.TimeOfDay,
                                        DeviceType = DeviceType.Thermostat
                                    }).ToList()
                                }).ToList()
                            });
                        }
                        else
                        {
                            // Only id, name, HasSchedule and an empty day list are assigned here.
                            // The limits and IsProgrammable are not set on a failed zone.
                            responseData.Content.ZoneSchedules.Add(new ScheduleZone()
                            {
                                ZoneId = zones[i].ZoneId,
                                ZoneName = zones[i].Name,
                                HasSchedule = false,
                                DailySchedules = new List<ScheduleZoneDay>()
                            });
                        }
                    }

                    // Hot-water entries are appended after all zones, in the order their control
                    // systems appear in the installation info, not sorted by name.
                    for (int i = 0; i < dhwTasks.Count(); i++)
                    {
                        if (dhwTasks[i].Result.StatusCode == 200)
                        {
                            var scheduleResponseBody = _serialisationService.DeserializeObject<DomesticHotWaterScheduleResponse>(dhwTasks[i].Result.Content);

                            // The hot-water state's numeric value is stored in HeatSetpoint.
                            // SaveDhwWeekSchedule reads it back from there with Convert.ToInt32.
                            responseData.Content.ZoneSchedules.Add(new ScheduleZone()
                            {
                                ZoneId = dhwIds[i].DhwId,
                                ZoneName = dhwIds[i].Name,
                                ScheduleMinSetPoints = dhwIds[i].MinSwitchpointsPerDay,
                                ScheduleMaxSetPoints = dhwIds[i].MaxSwitchpointsPerDay,
                                HasSchedule = true,
                                DailySchedules = scheduleResponseBody.DailySchedules.Select(d => new ScheduleZoneDay
                                {
                                    DayOfWeek = Helpers.ConvertLantaliaDayOfWeekToDayOfWeek(d.DayOfWeek),
                                    SwitchPoints = d.Switchpoints.Select(s => new ScheduleZoneSwitchPoint
                                    {
                                        HeatSetpoint = (int)s.DhwState,
                                        TimeOfDay = s.TimeOfDay,
                                        DeviceType = DeviceType.HotWater
                                    }).ToList()
                                }).ToList()
                            });
                        }
                        else
                        {
                            responseData.Content.ZoneSchedules.Add(new ScheduleZone()
                            {
                                ZoneId = dhwIds[i].DhwId,
                                ZoneName = dhwIds[i].Name,
                                HasSchedule = false,
                                DailySchedules = new List<ScheduleZoneDay>()
                            });
                        }
                    }

                    //If any have less than 7 days, add missing days to the response in a
                    //secondary pass.
                    foreach (var zone in responseData.Content.ZoneSchedules.Where(x => x.DailySchedules.Count != 7))
                    {
                        // A failed or empty schedule has no days, so it gets all seven, Sunday to
                        // Saturday, each with no switchpoints. A zone that came back with Monday
                        // only gets the other six appended after it.
                        foreach (DayOfWeek dayOfWeek in Enum.GetValues(typeof(DayOfWeek)))
                        {
                            if (zone.DailySchedules.All(x => x.DayOfWeek != dayOfWeek))
                            {
                                zone.DailySchedules.Add(new ScheduleZoneDay
                                {
                                    DayOfWeek = dayOfWeek,
                                    SwitchPoints = new List<ScheduleZoneSwitchPoint>()
                                });
                            }
                        }
                    }

                    // Set again once the content is complete. The earlier OK was set before any
                    // schedule call was made.
                    responseData.Status = ResponseStatus.OK;
                    return responseData;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from a schedule task rethrown by WhenAll, turns the
                // whole location result into UnhandledException.
                return await ReturnErrorResponseDataAsync<LocationWeekScheduleResponse>(responseData, ErrorCode.UnhandledException, ex);
            }
            // Reached only when the installation info returned a status other than 200, in which
            // case no schedules were requested.
            ErrorCode errorCode = Helpers.GetBasicErrorCodes(response.StatusCode, response.Content);
            return await ReturnErrorResponseDataAsync<LocationWeekScheduleResponse>(responseData, errorCode);
        }

        #region private methods

        /// <summary>
        /// Polls the comm task that the controller works through after a schedule is accepted,
        /// until it reaches a final state or the attempts run out. With the defaults of 30 attempts
        /// and a 5000 ms delay, a caller can wait about 150 seconds before getting Pending. Only
        /// Succeeded, Failed, NotFound and Pending are ever returned.
        /// </summary>
        private async Task<CommTaskResult> PollCommTask(string id,
                                                        string accessToken,
                                                        int numberOfAttempts = CommTaskMaximumAttempts,
                                                        int delayBetweenAttempts = CommTaskRetryDelay)
        {
            // Counts only attempts that end in a wait. A Succeeded, Failed or 404 reply returns
            // before it is counted. With 30 and 5000, a non-final state, then a 500, then
            // Succeeded gives checks 1, then 2, and then returns Succeeded after 10000 ms of
            // waits.
            var checks = 0;
            // With numberOfAttempts of zero or less, the loop body never runs and Pending is
            // returned without any request.
            while (checks < numberOfAttempts)
            {
                // An exception from this call is not caught here, so it reaches the calling
                // method's catch block.
                var commTaskResult = await _commTasksApi.GetCommtasksAsync(accessToken, id);

                if (commTaskResult.StatusCode == 200)
                {
                    var response = _serialisationService.DeserializeObject<CommtaskStatusResponse>(commTaskResult.Content);

                    switch(response.State)
                    {
                        case CommtaskState.Succeeded: return CommTaskResult.Succeeded;
                        case CommtaskState.Failed: return CommTaskResult.Failed;
                        default:
                            // Any state other than Succeeded or Failed counts as one attempt and
                            // waits before asking again. This is why a task that stays queued ends
                            // as Pending rather than looping forever.
                            checks++;
                            await Task.Delay(delayBetweenAttempts);
                            break;
                    }
                }

                // A 404 ends polling at once with NotFound, without using the remaining attempts.
                if (commTaskResult.StatusCode == 404) { return CommTaskResult.NotFound; }

                // Other non-200 statuses also count as an attempt and wait, so transient API
                // errors are retried within the same budget. After a 200 handled above, this check
                // is false and no second delay is added.
                if (commTaskResult.StatusCode != 200)
                {
                    // Each retry on an error status also counts toward the same limit. Thirty 500
                    // replies in a row end as Pending after 150000 ms of waits.
                    checks++;
                    await Task.Delay(delayBetweenAttempts);
                }
            }

            // The attempts ran out without a final state. Callers treat this the same as a
            // failure.
            return CommTaskResult.Pending;
        }

        #endregion

        #region ISchedulingFacade Members

        /// <summary>
        /// Writes a zone week from a list of schedules, of which only entries with the requested
        /// ZoneId are used. Unlike UpdateZoneWeekSchedule, it builds all seven days itself, sends
        /// fan mode, does not poll a comm task, reads error codes only from 400, and maps
        /// exceptions and unhandled statuses to ExceptionCaught.
        /// </summary>
        public async Task<ResponseBase> SaveZoneWeekSchedule(ZoneScheduleUpdateRequest request)
        {
            TemperatureZoneScheduleRequest zoneScheduleRequest = new TemperatureZoneScheduleRequest();
            zoneScheduleRequest.DailySchedules = new List<TemperatureZoneScheduleDayRequest>();

            // Enum.GetValues gives the seven System.DayOfWeek values, Sunday to Saturday, so the
            // loop runs seven times. With one matching schedule the request gets seven day
            // entries. With two it gets fourteen, with each day appearing twice.
            Array daysOfTheWeek = Enum.GetValues(typeof(DayOfWeek));
            // Builds one day entry per weekday for each matching schedule. Each input schedule
            // must contain every day: a missing day makes FirstOrDefault return null, and reading
            // SwitchPoints then throws. This building step runs before the try block, so that
            // exception reaches the caller instead of becoming an error response.
            for (int i = 0; i < daysOfTheWeek.Length; i++)
            {
                // The input days are looked up through ConvertDayOfWeekForApi. The outgoing day is
                // instead cast straight from the System.DayOfWeek numeric value.
                DayOfWeek apiDay = Helpers.ConvertDayOfWeekForApi((DayOfWeek)daysOfTheWeek.GetValue(i));
                // Only schedules whose ZoneId equals request.ZoneId are used. If several match,
                // each adds its own entry for the same day.
                zoneScheduleRequest.DailySchedules.AddRange(from x in request.ZoneSchedules
                                                            where x.ZoneId == request.ZoneId
                                                            select new TemperatureZoneScheduleDayRequest
                                                            {
                                                                DayOfWeek = (RenleTec.WebApi.Models.EMEA.Common.Enums.DayOfWeek)daysOfTheWeek.GetValue(i),
                                                                Switchpoints = x.DailySchedules.FirstOrDefault(z => z.DayOfWeek == apiDay).SwitchPoints.Select(y => new TemperatureZoneScheduleSwitchpointRequest
                                                                {
                                                                    HeatSetpoint = y.HeatSetpoint,
                                                                    CoolSetpoint = y.CoolSetpoint,
                                                                    TimeOfDay = y.TimeOfDay,
                                                                    FanMode = Helpers.ConvertNullableLantaliaTemperatureZoneFanMode(y.FanMode)
                                                                }).ToList()
                                                            });
            }

            var responseData = new ResponseBase();

            try
            {
                //Reauthenticate
        ReauthenticationWrapper authResult = await Reauthenticator(accessToken => _temperatureZoneScheduleApi.PutScheduleAsync(accessToken, request.ZoneId, zoneScheduleRequest), request.RefreshToken, request.AccessToken);

                // The response is kept local to the try block because nothing after the catch
                // reads it.
                var response = authResult.Response;

                if (authResult.Result == ReauthenticationResult.Reauthenticated)
                {
                    responseData.ReauthenticatedResponseBuilder(authResult.AccessToken, authResult.RefreshToken);
                }

                // Unlike UpdateZoneWeekSchedule, a 201 here is reported as OK straight away,
                // without waiting for the controller to confirm through a comm task.
                if (response.StatusCode == 201)
                {
                    responseData.Status = ResponseStatus.OK;
                    return responseData;
                }

                // A 404 is not read for an error code here. Like any other unhandled status, it
                // goes to the ExceptionCaught result below.
                if (response.StatusCode == 400)
                {
                    var errors = _serialisationService.DeserializeObject<List<ApiErrorResponse>>(response.Content);
                    var error = errors.FirstOrDefault();
                    if (error != null)
                    {
                        // Each known API code returns at once through ReturnErrorResponseData with
                        // its facade code. InvalidInput becomes InvalidRequestData, and an unknown
                        // code becomes UnhandledException.
                        switch (error.Code)
                        {
                            case ApiErrorResponseCode.ScheduleNotFound:
                                return ReturnErrorResponseData(responseData, ErrorCode.ScheduleNotFound);
                            case ApiErrorResponseCode.InvalidInput:
                                return ReturnErrorResponseData(responseData, ErrorCode.InvalidRequestData);
                            case ApiErrorResponseCode.InvalidTemperatureZoneSwitchpointCount:
                                return ReturnErrorResponseData(responseData, ErrorCode.InvalidTemperatureZoneSwitchpointCount);
                            case ApiErrorResponseCode.DuplicatedDayOfWeek:
                                return ReturnErrorResponseData(responseData, ErrorCode.DuplicatedDayOfWeek);
                            case ApiErrorResponseCode.ParameterIsMissing:
                                return ReturnErrorResponseData(responseData, ErrorCode.ParameterIsMissing);
                            case ApiErrorResponseCode.TemperatureZoneNotFound:
                                return ReturnErrorResponseData(responseData, ErrorCode.TemperatureZoneNotFound);
                            default:
                                return ReturnErrorResponseData(responseData, ErrorCode.UnhandledException);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The caught exception is passed along with the code, unlike the Update methods,
                // which drop it.
                return await ReturnErrorResponseDataAsync(responseData, ErrorCode.ExceptionCaught, ex);
            }

            // Any status other than 201, and a 400 with an empty error list, end up here as
            // ExceptionCaught.
            return await ReturnErrorResponseDataAsync(responseData, ErrorCode.ExceptionCaught);
        }

        /// <summary>
        /// Writes a hot-water week built the same way as SaveZoneWeekSchedule, matching schedules
        /// by ZoneId against request.DhwId. GetLocationWeekSchedule puts each hot-water device's
        /// DhwId into ZoneId, so those entries can be sent back here unchanged.
        /// </summary>
        public async Task<ResponseBase> SaveDhwWeekSchedule(DhwScheduleUpdateRequest request)
        {
            DomesticHotWaterScheduleRequest dhwScheduleRequest = new DomesticHotWaterScheduleRequest();
            dhwScheduleRequest.DailySchedules = new List<DomesticHotWaterScheduleDayRequest>();

            // Runs seven passes, one per System.DayOfWeek value, each adding one day entry per
            // matching schedule. A schedule missing a day throws before the try block, as in the
            // zone save.
            Array daysOfTheWeek = Enum.GetValues(typeof(DayOfWeek));
            for (int i = 0; i < daysOfTheWeek.Length; i++)
            {
                DayOfWeek apiDay = Helpers.ConvertDayOfWeekForApi((DayOfWeek)daysOfTheWeek.GetValue(i));
                dhwScheduleRequest.DailySchedules.AddRange(from x in request.DhwSchedules
                                                           where x.ZoneId == request.DhwId
                                                           select new DomesticHotWaterScheduleDayRequest
                                                           {
                                                               // The hot-water state travels in HeatSetpoint as a
                                                               // number and is turned back into the state enum with
                                                               // Convert.ToInt32, reversing the int cast in
                                                               // GetLocationWeekSchedule. For example, a
                                                               // HeatSetpoint of 1 is sent as the state whose
                                                               // numeric value is 1.
                                                               DayOfWeek = (RenleTec.WebApi.Models.EMEA.Common.Enums.DayOfWeek)daysOfTheWeek.GetValue(i),
                                                               Switchpoints = x.DailySchedules.FirstOrDefault(z => z.DayOfWeek == apiDay).SwitchPoints.Select(y => new DomesticHotWaterScheduleSwitchpointRequest
                                                               {
                                                                   DhwState = (DomesticHotWaterState)Convert.ToInt32(y.HeatSetpoint),
                                                                   TimeOfDay = y.TimeOfDay
                                                               }).ToList()
                                                           });
            }

            var responseData = new ResponseBase();

            try
            {
                //Reauthenticate
        ReauthenticationWrapper authResult = await Reauthenticator(accessToken => _domesticHotWaterScheduleApi.PutScheduleAsync(accessToken, request.DhwId, dhwScheduleRequest), request.RefreshToken, request.AccessToken);

                var response = authResult.Response;

                if (authResult.Result == ReauthenticationResult.Reauthenticated)
                {
                    responseData.ReauthenticatedResponseBuilder(authResult.AccessToken, authResult.RefreshToken);
                }

                // A 201 is reported as OK at once. No comm task is polled here.
                if (response.StatusCode == 201)
                {
                    responseData.Status = ResponseStatus.OK;
                    return responseData;
                }

                // As in the zone save, only 400 is read for an error code.
                if (response.StatusCode == 400)
                {
                    var errors = _serialisationService.DeserializeObject<List<ApiErrorResponse>>(response.Content);
                    var error = errors.FirstOrDefault();
                    if (error != null)
                    {
                        // The hot-water codes replace the zone ones: InvalidDHWSwitchpointCount
                        // and DHWNotFound map to their facade counterparts, and the other cases
                        // match the zone save.
                        switch (error.Code)
                        {
                            case ApiErrorResponseCode.ScheduleNotFound:
                                return ReturnErrorResponseData(responseData, ErrorCode.ScheduleNotFound);
                            case ApiErrorResponseCode.InvalidInput:
                                return ReturnErrorResponseData(responseData, ErrorCode.InvalidRequestData);
                            case ApiErrorResponseCode.InvalidDHWSwitchpointCount:
                                return ReturnErrorResponseData(responseData, ErrorCode.InvalidDhwSwitchpointCount);
                            case ApiErrorResponseCode.DuplicatedDayOfWeek:
                                return ReturnErrorResponseData(responseData, ErrorCode.DuplicatedDayOfWeek);
                            case ApiErrorResponseCode.ParameterIsMissing:
                                return ReturnErrorResponseData(responseData, ErrorCode.ParameterIsMissing);
                            case ApiErrorResponseCode.DHWNotFound:
                                return ReturnErrorResponseData(responseData, ErrorCode.DhwNotFound);
                            default:
                                return ReturnErrorResponseData(responseData, ErrorCode.UnhandledException);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is handed on with ExceptionCaught, the same as in the zone save.
                return await ReturnErrorResponseDataAsync(responseData, ErrorCode.ExceptionCaught, ex);
            }

            // Any status other than 201, and a 400 with an empty error list, end up here as
            // ExceptionCaught.
            return await ReturnErrorResponseDataAsync(responseData, ErrorCode.ExceptionCaught);
        }

        #endregion
    }
}
