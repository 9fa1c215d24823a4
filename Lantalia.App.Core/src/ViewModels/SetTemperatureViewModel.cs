/*
 * Backs a screen where the user sets a heat, cool or heat-and-cool target for a zone, either until
 * a time or permanently. Init copies the navigation Parameters into bindable properties and keeps
 * the starting targets so ResetTemperature can restore them. It also decides whether Save or the
 * cancel-override button shows and fills in the until time. Saving picks a zone facade method by
 * SystemMode and builds a SetTempRequest. SetTempWithMethod may turn that request into a permanent
 * override, then sends it and handles the response. Cancelling makes the same choice by mode but
 * sends NoOverride. Failures go to FailedResponse along with the method to run again.
 */
using System;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using MvvmCross.Localization;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;
using Enums;
using Jallavik.Localisation;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Services;
using Lantalia.DataServices.Facades.Models;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.App.Core.ViewModels
{
    public class SetTemperatureViewModel : SetTempBaseViewModel
    {
        private readonly ILocationSettings _locationSettings;
        /// <summary>
        /// Heat target as it was at Init, kept apart from the live target so ResetTemperature can
        /// put it back.
        /// </summary>
        private double? _originalHeatTemperature;
        private double? _targetHeatTemperature;
        private double _maxHeatSetPoint;
        private double _minHeatSetPoint;
        /// <summary>
        /// Cool target as it was at Init, the counterpart of the original heat target.
        /// </summary>
        private double? _originalCoolTemperature;
        private double? _targetCoolTemperature;
        private bool _isAutoChangeover;
        private double _maxCoolSetPoint;
        private double _minCoolSetPoint;
        /// <summary>
        /// Chooses which facade method both Save and cancel-override call.
        /// </summary>
        private Lantalia.DataServices.Facades.Models.Enums.QuickActionType _systemMode;
        /// <summary>
        /// Stored and raised for binding; the requests built here do not carry it.
        /// </summary>
        private double? _setpointDeadband;

        /// <summary>
        /// Navigation arguments, read once by Init.
        /// </summary>
        public class Parameters
        {
            public string DeviceId { get; set; }
            public bool HoldTemperaturePermanently { get; set; }
            public bool IsUnprogrammable { get; set; }
            public double? TargetHeatTemperature { get; set; }
            public double MaxHeatSetPoint { get; set; }
            public double MinHeatSetPoint { get; set; }
            public double? TargetCoolTemperature { get; set; }
            public double MaxCoolSetPoint { get; set; }
            public double MinCoolSetPoint { get; set; }
            public double? SetpointDeadband { get; set; }
            public string SetPointSetUntil { get; set; }
            public bool OverrideActive { get; set; }
            /// <summary>
            /// When present, it is formatted as the until time and also counts as an existing
            /// override in Init.
            /// </summary>
            public DateTime? SetUntilTime { get; set; }
            public Lantalia.DataServices.Facades.Models.Enums.QuickActionType SystemMode { get; set; }
            public SetTemperatureViewModelPresenterType PresenterType { get; set; }
        }

        /// <summary>
        /// Init reads HasAutoSystemMode from these settings and passes them to
        /// SetDefaultSetUntilTime.
        /// </summary>
        public SetTemperatureViewModel(ILocationSettings locationSettings)
        {
            _locationSettings = locationSettings;
        }

        public void Init(Parameters parameters)
        {
            DeviceId = parameters.DeviceId;
            HoldTemperaturePermanently = parameters.HoldTemperaturePermanently;

            TargetHeatTemperature = parameters.TargetHeatTemperature;
            // Copied after the target is set, so the original matches the starting value exactly.
            OriginalHeatTemperature = TargetHeatTemperature;
            MaxHeatSetPoint = parameters.MaxHeatSetPoint;
            MinHeatSetPoint = parameters.MinHeatSetPoint;

            TargetCoolTemperature = parameters.TargetCoolTemperature;
            OriginalCoolTemperature = TargetCoolTemperature;
            MaxCoolSetPoint = parameters.MaxCoolSetPoint;
            MinCoolSetPoint = parameters.MinCoolSetPoint;

            PresenterType = parameters.PresenterType;
            SystemMode = parameters.SystemMode;

            SetpointDeadband = parameters.SetpointDeadband;
            IsUnprogrammable = parameters.IsUnprogrammable;

            // Comes from the location settings, not from the parameters.
            IsAutoChangeover = _locationSettings.HasAutoSystemMode;

            ShowSaveButton = true;

            // An existing override (a permanent hold or an until time) on a programmable device
            // swaps Save for the cancel button. On an unprogrammable device Save stays shown even
            // then.
            if (parameters.HoldTemperaturePermanently || parameters.SetUntilTime != null)
            {
                if (!parameters.IsUnprogrammable)
                {
                    ShowCancelButton = true;
                    ShowSaveButton = false;
                }
            }

            if (parameters.SetUntilTime != null)
            {
                // Formatted as 24-hour "HH:mm", so 17:30 becomes "17:30". Later Convert.ToDateTime
                // reads it back as that time on the current date.
                SetUntilTime = parameters.SetUntilTime.Value.ToString("HH:mm");
            }
            else
            {
                SetDefaultSetUntilTime(_locationSettings);
            }
        }

        public double? OriginalHeatTemperature
        {
            get { return _originalHeatTemperature; }
            set
            {
                _originalHeatTemperature = value;
                RaisePropertyChanged(() => OriginalHeatTemperature);
            }
        }

        public double? TargetHeatTemperature
        {
            get { return _targetHeatTemperature; }
            set
            {
                _targetHeatTemperature = value;
                RaisePropertyChanged(() => TargetHeatTemperature);
                RaisePropertyChanged(() => TargetTemperatureText);
                // Every change to either target recomputes the color from both targets.
                TemperatureBackgroundColor = TemperatureColorService.GetTemperatureColorFromTemperature(TargetHeatTemperature, TargetCoolTemperature);
            }
        }

        public double MaxHeatSetPoint
        {
            get { return _maxHeatSetPoint; }
            set
            {
                _maxHeatSetPoint = value;
                RaisePropertyChanged(() => MaxHeatSetPoint);
            }
        }

        public double MinHeatSetPoint
        {
            get { return _minHeatSetPoint; }
            set
            {
                _minHeatSetPoint = value;
                RaisePropertyChanged(() => MinHeatSetPoint);
            }
        }

        public double? OriginalCoolTemperature
        {
            get { return _originalCoolTemperature; }
            set
            {
                _originalCoolTemperature = value;
                RaisePropertyChanged(() => OriginalCoolTemperature);
            }
        }

        /// <summary>
        /// The target as text: heat, cool, or both as "heat - cool".
        /// </summary>
        public string TargetTemperatureText => TargetHeatTemperature.HasValue && TargetCoolTemperature.HasValue
            ? Helpers.StringUtils.ToTempString(TargetHeatTemperature) + " - " + Helpers.StringUtils.ToTempString(TargetCoolTemperature)
            : Helpers.StringUtils.ToTempString(TargetHeatTemperature ?? TargetCoolTemperature);

        /// <summary>
        /// Puts back the targets the screen opened with.
        /// </summary>
        public MyCommand ResetTemperature => new MyCommand(() =>
        {
            // Both assignments go through the setters, so the text and color refresh. The color is
            // computed once after each step.
            TargetHeatTemperature = OriginalHeatTemperature;
            TargetCoolTemperature = OriginalCoolTemperature;
        });

        /// <summary>
        /// Navigates to the help guide only when show is true; false does nothing.
        /// </summary>
        public void ShowHelpGuide(bool show)
        {
            if (show)
                ShowViewModel<HelpGuides.HelpGuideTempOverrideViewModel>();
        }

        public double? TargetCoolTemperature
        {
            get { return _targetCoolTemperature; }
            set
            {
                _targetCoolTemperature = value;
                RaisePropertyChanged(() => TargetCoolTemperature);
                RaisePropertyChanged(() => TargetTemperatureText);
                TemperatureBackgroundColor = TemperatureColorService.GetTemperatureColorFromTemperature(TargetHeatTemperature, TargetCoolTemperature);
            }
        }

        public bool IsAutoChangeover
        {
            get { return _isAutoChangeover; }
            set
            {
                _isAutoChangeover = value;
                RaisePropertyChanged(() => IsAutoChangeover);
            }
        }

        public double MaxCoolSetPoint
        {
            get { return _maxCoolSetPoint; }
            set
            {
                _maxCoolSetPoint = value;
                RaisePropertyChanged(() => MaxCoolSetPoint);
            }
        }

        public double MinCoolSetPoint
        {
            get { return _minCoolSetPoint; }
            set
            {
                _minCoolSetPoint = value;
                RaisePropertyChanged(() => MinCoolSetPoint);
            }
        }

        public Lantalia.DataServices.Facades.Models.Enums.QuickActionType SystemMode
        {
            get { return _systemMode; }
            set
            {
                _systemMode = value;
                RaisePropertyChanged(() => SystemMode);
            }
        }

        public double? SetpointDeadband
        {
            get { return _setpointDeadband; }
            set
            {
                _setpointDeadband = value;
                RaisePropertyChanged(() => SetpointDeadband);
            }
        }

        // Commands
        public MyCommand SaveButtonClicked
        {
            get
            {
                return new MyCommand(() => {
                    // Outside scrolling the request is sent at once. The returned task is not
                    // awaited, so the command returns before the request finishes.
                    if (!IsScrolling)
                    {
                        SetZoneTempApi();
                    }
                    else
                    {
                        // While scrolling nothing is sent; the press is only recorded in this
                        // flag.
                        SaveButtonHasBeenPressed = true;
                    }
                    
                });
            }
        }


        public override MyCommand CancelOverrideClicked
        {
            get
            {
                return new MyCommand(() => {
                    CancelZoneTempApi();
                });
            }
        }

        public MyCommand CancelButtonClicked
        {
            get
            {
                return new MyCommand(() => {
                    // Closes the screen without sending anything.
                    Close(this);
                });
            }
        }

        /// <summary>
        /// Sends the temporary override for the current system mode, as the view shows its wheels:
        /// cool, heat and cool, else heat.
        /// </summary>
        private async Task SetZoneTempApi()
        {
            // The default branch catches every mode except the two listed cases, including plain
            // heat. Its position first in the switch does not change that in C#.
            switch (SystemMode)
            {
                default:
                    // Status is Off only when the heat target is exactly 0.0. A null target
                    // compares as not equal to 0.0, so it is sent as TemporaryOverride with a null
                    // decimal. For example, 21.5 gives TemporaryOverride and 0.0 gives Off.
                    await SetTempWithMethod(_zoneFacade.SetHeatZoneTemp, new SetTempRequest
                    {
                        AccessToken = CoreConfigSettings.AccessTokenInMemory,
                        RefreshToken = LocalDataStore.GetCurrentRefreshToken(),
                        ZoneId = DeviceId,
                        TargetHeatTemperature = (decimal?)TargetHeatTemperature,
                        NextTime = Convert.ToDateTime(SetUntilTime),
                        Status = (TargetHeatTemperature != 0.0) ? SetpointStatus.TemporaryOverride : SetpointStatus.Off,
                        ThermostatType = ThermostatModelType.Unknown
                    });
                    break;
                // The cool request sets only the cool target, with the same zero rule as heat.
                case QuickActionType.CoolTemperatureSetPoint:
                    await SetTempWithMethod(_zoneFacade.SetCoolZoneTemp, new SetTempRequest
                    {
                        AccessToken = CoreConfigSettings.AccessTokenInMemory,
                        RefreshToken = LocalDataStore.GetCurrentRefreshToken(),
                        ZoneId = DeviceId,
                        TargetCoolTemperature = (decimal?)TargetCoolTemperature,
                        NextTime = Convert.ToDateTime(SetUntilTime),
                        Status = (TargetCoolTemperature != 0.0) ? SetpointStatus.TemporaryOverride : SetpointStatus.Off,
                        ThermostatType = ThermostatModelType.Unknown
                    });
                    break;
                // The deadband is kept by the view between the two wheels. Status is Off only when
                // both targets are exactly 0.0; if either is non-zero, it is TemporaryOverride.
                case QuickActionType.HeatCoolTemperatureSetPoint:
                    await SetTempWithMethod(_zoneFacade.SetHeatAndCoolZoneTemp, new SetTempRequest
                    {
                        AccessToken = CoreConfigSettings.AccessTokenInMemory,
                        RefreshToken = LocalDataStore.GetCurrentRefreshToken(),
                        ZoneId = DeviceId,
                        TargetHeatTemperature = (decimal?)TargetHeatTemperature,
                        TargetCoolTemperature = (decimal?)TargetCoolTemperature,
                        NextTime = Convert.ToDateTime(SetUntilTime),
                        Status = (TargetCoolTemperature != 0.0 || TargetHeatTemperature != 0.0) ? SetpointStatus.TemporaryOverride : SetpointStatus.Off,
                        ThermostatType = ThermostatModelType.Unknown
                    });
                    break;
            }
        }

        /// <summary>
        /// Shared send step for all three modes. The caller supplies the facade method and a fully
        /// built request.
        /// </summary>
        private async Task SetTempWithMethod(Func<Lantalia.DataServices.Facades.Models.SetTempRequest, Task<ResponseBase>> setHeatOrCoolTempMethod, SetTempRequest setTempRequest)
        {
            // A permanent hold (PermanentClicked) is sent with no until time.
            if (HoldTemperaturePermanently && setTempRequest.Status == SetpointStatus.TemporaryOverride)
            {
                // Only a TemporaryOverride is upgraded to permanent; an Off request stays Off even
                // with a permanent hold.
                setTempRequest.Status = SetpointStatus.PermanentOverride;
                setTempRequest.NextTime = null;
            }
            var reponse = await setHeatOrCoolTempMethod(setTempRequest);

            if (reponse.Status == ResponseStatus.Ok)
            {
                // Tokens are updated before SuccessfulResponse runs.
                UpdateOAuthTokensIfValid(reponse.IsReauthenticated, reponse.ReauthenticatedRefreshToken, reponse.ReauthenticatedAccessToken);
                SuccessfulResponse();
            }
            else
            {
                // Passes SetZoneTempApi so FailedResponse can send the whole request again, which
                // rebuilds it from the current properties. The code comes from the first
                // ErrorResponse entry.
                FailedResponse(SetZoneTempApi, reponse.Status, reponse.ErrorResponse[0].Code, "SetZoneTempApi");
            }
        }

        /// <summary>
        /// Cancelling uses the same facade method as setting, chosen by SystemMode. Only the
        /// status changes the meaning of the request.
        /// </summary>
        private async Task CancelZoneTempApi()
        {
            // Default again covers every mode except cool and heat-and-cool.
            switch (SystemMode)
            {
                default:
                    await CancelZoneTempWithMethod(_zoneFacade.SetHeatZoneTemp);
                    break;

                case QuickActionType.CoolTemperatureSetPoint:
                    await CancelZoneTempWithMethod(_zoneFacade.SetCoolZoneTemp);
                    break;

                case QuickActionType.HeatCoolTemperatureSetPoint:
                    await CancelZoneTempWithMethod(_zoneFacade.SetHeatAndCoolZoneTemp);
                    break;
            }
        }

        private async Task CancelZoneTempWithMethod(Func<Lantalia.DataServices.Facades.Models.SetTempRequest, Task<ResponseBase>> setHeatOrCoolTempMethod)
        {
            var response = new ResponseBase();

            // The cancel request carries no targets and no until time. It does not go through
            // SetTempWithMethod, so a permanent hold does not change it.
            response = await setHeatOrCoolTempMethod(new SetTempRequest
            {
                AccessToken = CoreConfigSettings.AccessTokenInMemory,
                RefreshToken = LocalDataStore.GetCurrentRefreshToken(),
                ZoneId = DeviceId,
                Status = SetpointStatus.NoOverride,
                ThermostatType = ThermostatModelType.Unknown
            });

            if (response.Status == ResponseStatus.Ok)
            {
                UpdateOAuthTokensIfValid(response.IsReauthenticated, response.ReauthenticatedRefreshToken, response.ReauthenticatedAccessToken);
                SuccessfulResponse();
            }
            else
            {
                // Passes CancelZoneTempApi so FailedResponse can send the cancel again.
                FailedResponse(CancelZoneTempApi, response.Status, response.ErrorResponse[0].Code, "CancelZoneTempApi");
            }
        }
    }
}
