/*
 * Sets a heating system's mode from an app quick action: the action is mapped to a controller
 * system mode, sent by a PUT through Reauthenticator, and the reply becomes a ResponseData
 * carrying the CommTask on success or an error code otherwise. In this file the name
 * QuickActionType means the controller's TemperatureControlSystemMode through the using alias, so
 * the app's own enum of the same name is always written with its global:: path.
 * ConvertQuickActions maps the other way, and each of the eight app actions that
 * GetEvoTouchQuickActions maps by its own cases comes back to the same action through it.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using Honeywell.DataServices.Common.Facades.Models;
using Newtonsoft.Json;
using RestSharp.Shim;
using Lantalia.ApiWrapper;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Models.RequestResponses.App;
using RenleTec.WebApi.Models.EMEA.TemperatureControl.Requests;
using QuickActionType = RenleTec.WebApi.Models.EMEA.TemperatureControl.Enums.TemperatureControlSystemMode;


namespace Lantalia.DataServices.Facades.Lantalia.AppFacade
{
    /// <summary>
    /// Token refresh comes from ReAutheticationFacade; the only state added here is the injected
    /// actions API.
    /// </summary>
    public class QuickActionsFacade : ReAutheticationFacade, IQuickActionsFacade
    {
        private readonly ITemperatureControlSystemActionsApi _evoTouchSystemsApi;

        public QuickActionsFacade(ITemperatureControlSystemActionsApi evoTouchSystemsApi, IAuthorisationFacade authorisationFacade, Melralix.Status.Facade.Interfaces.IMelralixStatusFacade melralixStatusFacade) : base(authorisationFacade, melralixStatusFacade)
        {
            _evoTouchSystemsApi = evoTouchSystemsApi;
        }

        public async Task<ResponseData<CommTask>> PutQuickActionByLocationId(QuickActionRequestPutBySystemId request)
        {
            // The mode request is built before the try block, so any exception from the mapping
            // propagates to the caller instead of becoming an error response.
            var _evoTouchSystemRequest = new TemperatureControlSystemModeRequest
            {
                TimeUntil = request.QuickActionNextTime,
                SystemMode = GetEvoTouchQuickActions(request.QuickAction),
                Permanent = request.Permanent,
            };

            ResponseData<CommTask> responseData = new ResponseData<CommTask>();
            IRestResponse result;

            try
            {
                // The call takes the token as a parameter so Reauthenticator can run it once with
                // the caller's token and, after a 401, again with a refreshed one.
                Func<string, Task<IRestResponse>> rest = accessToken => _evoTouchSystemsApi.PutModeAsync(accessToken, request.SystemId, _evoTouchSystemRequest);

                var reauthResult = await Reauthenticator(rest, request.RefreshToken, request.AccessToken).ConfigureAwait(false);
                result = reauthResult.Response;

                // New tokens are attached before the status is checked, so they are set on the
                // responseData that both the success return and the error call below use.
                if (reauthResult.Result == ReauthenticationResult.Reauthenticated)
                {
                    responseData.ReauthenticatedResponseBuilder(reauthResult.AccessToken, reauthResult.RefreshToken);
                }

                // Only 201 Created counts as success; any other status, including 200, falls
                // through to the error mapping after the try block.
                if (result.StatusCode == (int)HttpStatusCode.Created)
                {
                    // A deserialization exception here is caught below and reported as
                    // SharedExceptionError even though the controller answered 201.
                    var content = JsonConvert.DeserializeObject<CommTask>(result.Content);
                    responseData.Status = ResponseStatus.Success;
                    responseData.Content = content;
                    return responseData;
                }
            }
            catch (Exception e)
            {
                // The catch always returns, which is why result is definitely assigned when the
                // code after the block reads it.
                return await ReturnErrorResponseDataAsync(responseData, ErrorCode.SharedExceptionError, e).ConfigureAwait(false);
            }

            // When Reauthenticator fails, result is the 401 response it built itself, so missing
            // or unrefreshable tokens end here with status 401.
            ErrorCode errorCode;
            // A 400 from the controller is reported as a failed quick action rather than through
            // the generic status mapping.
            if (result.StatusCode == 400)
            {
                errorCode = ErrorCode.QuickActionsControlFailed;
            }
            else
            {
                errorCode = Helpers.GetBasicErrorCodes(result.StatusCode, result.Content);
            }
            return await ReturnErrorResponseDataAsync(responseData, errorCode).ConfigureAwait(false);

        }

        /// <summary>
        /// Maps app modes to controller modes. The names do not line up, for example HeatingDayOff
        /// becomes AutoWithEco and KeepFrostProtectionOn becomes Custom. Any other app mode is
        /// sent as the system mode it was read from (Helpers), which throws for one it can't be.
        /// </summary>
        internal static QuickActionType GetEvoTouchQuickActions(global::Lantalia.DataServices.Facades.Models.Enums.QuickActionType quickActionType)
        {
            switch (quickActionType)
            {
                case global::Lantalia.DataServices.Facades.Models.Enums.QuickActionType.DisableHeatingTillFurtherNotice:
                    return QuickActionType.HeatingOff;
                case global::Lantalia.DataServices.Facades.Models.Enums.QuickActionType.DisableHeatingForNext24Hours:
                    return QuickActionType.Away;
                case global::Lantalia.DataServices.Facades.Models.Enums.QuickActionType.EnableHeatingTillFurtherNotice:
                    return QuickActionType.Economy;
                case global::Lantalia.DataServices.Facades.Models.Enums.QuickActionType.EnablePartyFreezeTillFurtherNotice:
                    return QuickActionType.DayOff;
                case global::Lantalia.DataServices.Facades.Models.Enums.QuickActionType.ReturnToSchedule:
                    return QuickActionType.Auto;
                case global::Lantalia.DataServices.Facades.Models.Enums.QuickActionType.HeatingDayOff:
                    return QuickActionType.AutoWithEco;
                case global::Lantalia.DataServices.Facades.Models.Enums.QuickActionType.TemporaryPartyTillNextSwitchPoint:
                    return QuickActionType.HeatingBoost;
                case global::Lantalia.DataServices.Facades.Models.Enums.QuickActionType.KeepFrostProtectionOn:
                    return QuickActionType.Custom;
                default:
                    return Helpers.ConvertLantaliaSystemModeToQuickActionType(quickActionType);
            }
        }

        /// <summary>
        /// Maps a controller system mode back to the app action, for example AutoWithEco gives
        /// HeatingDayOff; Unknown is reported as CancelOverride, and any mode without a case also
        /// falls back to HeatingDayOff.
        /// </summary>
        internal static global::Lantalia.DataServices.Facades.Models.Enums.QuickActionType ConvertQuickActions(QuickActionType quickAction)
        {
            switch (quickAction)
            {
                case QuickActionType.Auto:
                    return global::Lantalia.DataServices.Facades.Models.Enums.QuickActionType.ReturnToSchedule;
                case QuickActionType.Economy:
                    return global::Lantalia.DataServices.Facades.Models.Enums.QuickActionType.EnableHeatingTillFurtherNotice;
                case QuickActionType.HeatingOff:
                    return global::Lantalia.DataServices.Facades.Models.Enums.QuickActionType.DisableHeatingTillFurtherNotice;
                case QuickActionType.DayOff:
                    return global::Lantalia.DataServices.Facades.Models.Enums.QuickActionType.EnablePartyFreezeTillFurtherNotice;
                case QuickActionType.AutoWithEco:
                    return global::Lantalia.DataServices.Facades.Models.Enums.QuickActionType.HeatingDayOff;
                case QuickActionType.Away:
                    return global::Lantalia.DataServices.Facades.Models.Enums.QuickActionType.DisableHeatingForNext24Hours;
                case QuickActionType.Custom:
                    return global::Lantalia.DataServices.Facades.Models.Enums.QuickActionType.KeepFrostProtectionOn;
                case QuickActionType.HeatingBoost:
                    return global::Lantalia.DataServices.Facades.Models.Enums.QuickActionType.TemporaryPartyTillNextSwitchPoint;
                case QuickActionType.Cooling:
                    return global::Lantalia.DataServices.Facades.Models.Enums.QuickActionType.EnableCoolingTillFurtherNotice;
                case QuickActionType.CoolingOff:
                    return global::Lantalia.DataServices.Facades.Models.Enums.QuickActionType.DisableCoolingTillFurtherNotice;
                case QuickActionType.AutoWithReset:
                    return global::Lantalia.DataServices.Facades.Models.Enums.QuickActionType.ReturnToScheduleWithReset;
                case QuickActionType.Unknown:
                    return global::Lantalia.DataServices.Facades.Models.Enums.QuickActionType.CancelOverride;
                default:
                    return global::Lantalia.DataServices.Facades.Models.Enums.QuickActionType.HeatingDayOff;
            }
        }
    }
}
