/*
 * Lets the user switch hot water on or off, then sends the choice through _zoneFacade.SetHotWater.
 * The change is sent either as a temporary override ending at the picked time or as a permanent
 * override. A separate command sends FollowSchedule to cancel any override. Init must run first:
 * it copies the navigation parameters and fills SetUntilTime from them or from location defaults.
 * It also records the starting status in _currentDHWStatus so that Cancel can restore it. Each
 * HotWaterStatus assignment refreshes the status text and the background colour. Both request
 * methods return at once while IsProcessRunning is set, and both pass their outcome to
 * SuccessfulResponse or FailedResponse.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Models;
using Lantalia.DataServices.Facades.Models.Enums;
using MvvmCross.Platform.Platform;
using Jallavik.Localisation;
using Lantalia.App.Core.Services;
using global::Enums;
using ExternalConfigurations;

namespace Lantalia.App.Core.ViewModels
{
    public class SetHotWaterViewModel : SetTempBaseViewModel
    {
        public class Parameters
        {
            public string DeviceId { get; set; }
            public bool HoldTemperaturePermanently { get; set; }
            public DhwStatus HotWaterStatus { get; set; }
            public DateTime? SetPointSetUntil { get; set; }
            public DateTime? SetUntilTime { get; set; }
            public string SetUntilLabelText { get; set; }
            public SetTemperatureViewModelPresenterType PresenterType { get; set; }
            public bool OverrideActive { get; set; }
        }

        private readonly ILocationSettings _locationSettings;
        private DhwStatus _currentDHWStatus;

        public SetHotWaterViewModel(ILocationSettings locationSettings )
        {
            _locationSettings = locationSettings;
        }

        public void Init(Parameters parameters)
        {
            DeviceId = parameters.DeviceId;
            HoldTemperaturePermanently = parameters.HoldTemperaturePermanently;
            HotWaterStatus = parameters.HotWaterStatus;
            PresenterType = parameters.PresenterType;

            // An existing permanent hold or end time means an override is already active, which is
            // when cancelling it makes sense.
            if(parameters.HoldTemperaturePermanently || parameters.SetUntilTime != null)
               ShowCancelButton = true;
  

            if(parameters.SetUntilTime.HasValue)
            {
                // Formatted as a 24-hour clock, so 17:05 on any date becomes "17:05".
                SetUntilTime = parameters.SetUntilTime.Value.ToString ("HH:mm");
            }
            else 
            {
				SetDefaultSetUntilTime (_locationSettings);
            }

            // Taken after HotWaterStatus is assigned, so this is the status the screen opened with
            // and the value CancelButtonClicked restores.
            _currentDHWStatus = HotWaterStatus;

        }

        private DhwStatus _hotWaterStatus;
        public DhwStatus HotWaterStatus
        { 
            get
            {
                return _hotWaterStatus;
            }
            set
            { 
                _hotWaterStatus = value;
                RaisePropertyChanged(() => HotWaterStatus);
                // The text is refreshed on every assignment, so HotWaterStatusText always follows
                // the status, including the restore done by Cancel.
                UpdateHotWaterStatusText();

                // Hot water has no real temperature, so one of two fixed config values stands in
                // for on and off when picking the colour.
                TemperatureBackgroundColor = TemperatureColorService.GetTemperatureColorFromTemperature(_hotWaterStatus.Equals(DhwStatus.DhwOn) ? SharedConfig.ConstHotWaterOn : SharedConfig.ConstHotWaterOff);
            }
        }

        public DhwStatus CurrentDHWStatus
        {
            get
            {
                return _currentDHWStatus;
            }
        }

        private string _hotWaterStatusText;
        public string HotWaterStatusText
        {
            get
            { 
                return _hotWaterStatusText;
            }
            set
            { 
                _hotWaterStatusText = value;
                RaisePropertyChanged(() => HotWaterStatusText);
            }
        }

        public void UpdateHotWaterStatusText()
        {
			// Any status other than DhwOn shows the upper-cased "off" text.
			HotWaterStatusText = HotWaterStatus == DhwStatus.DhwOn ? LanguageExtensions.Local("GenericOn").ToUpper() : LanguageExtensions.Local("GenericOff").ToUpper();
        }

        public MyCommand SaveButtonClicked
        {
            get
            {
                // A new command is created on each read of the property; the task from
                // SetHotWaterApi is not awaited.
                return new MyCommand(() =>
                    {
                        SetHotWaterApi();
                    });
            }
        }

        public MyCommand CancelButtonClicked
        {
            get
            {
                return new MyCommand(() =>
                    {
                        // Restores the status captured in Init before closing, so a toggle that
                        // was never saved does not persist in this instance.
                        HotWaterStatus = CurrentDHWStatus;
                        Close(this);  
                    } );
            }
        }

        public override MyCommand CancelOverrideClicked
        {
            get
            {
                // Sends a FollowSchedule request with no end time, which ends any override.
                return new MyCommand(() =>
                    {
                        CancelSetHotWaterApi();
                    });
            }
        }
      
        private async Task SetHotWaterApi()
        {
            // Returning early keeps a second tap from sending a duplicate request while one is
            // still in flight.
            if(IsProcessRunning)
            {
                return;
            }
				
            // Set hotwater heating
			SetTempRequest setHotWaterRequest = new SetTempRequest () 
			{ 
            	AccessToken = CoreConfigSettings.AccessTokenInMemory,
            	RefreshToken = LocalDataStore.GetCurrentRefreshToken(),
                ZoneId = DeviceId,
                ThermostatType = ThermostatModelType.HeatingHotWater,
			};
		    // TemporaryOverride is the default, sent with NextTime set; it is replaced by
		    // PermanentOverride when holding permanently.
		    setHotWaterRequest.Status = SetpointStatus.TemporaryOverride;
		    setHotWaterRequest.ThermostatMode = HotWaterStatus == DhwStatus.DhwOn ? ThermostatMode.HotWaterOn : ThermostatMode.HotWaterOff;

                // A permanent hold sends PermanentOverride and leaves NextTime unset.
                if(HoldTemperaturePermanently)
                {
                    setHotWaterRequest.Status = SetpointStatus.PermanentOverride;
		    }
		    else
            {
                try { 
                    // The picker time is converted to UTC using the location's offset in minutes.
                    setHotWaterRequest.NextTime = GetUTCTimeFromPickerTime (_locationSettings.TimeOffsetMinutes); 
			    }
				catch (Exception e)
				{
					// Only traced; the request is still sent, with NextTime left unset.
					MvvmCross.Platform.Mvx.Trace ("Problem Setting date time from the SetHotwater picker: " + e.Message);
				}
            }

				// Called only after the request is fully built, so a conversion failure above
				// happens before PreApiCall.
				PreApiCall();
            var setTempResponse = await _zoneFacade.SetHotWater(setHotWaterRequest);

                if (setTempResponse.Status == ResponseStatus.Success)
                { 
                    // Refreshed tokens are stored before SuccessfulResponse runs, so any follow-up
                    // call uses them.
                    UpdateOAuthTokensIfValid(setTempResponse.IsReauthenticated, setTempResponse.ReauthenticatedRefreshToken, setTempResponse.ReauthenticatedAccessToken);

                    SuccessfulResponse();

                }
                else
                {
				// Passes this method itself, the response status, the first error code and a label
				// to the shared failure handling.
				FailedResponse(SetHotWaterApi, setTempResponse.Status, setTempResponse.ErrorResponse[0].Code, "SetHotWaterApi");
            }
        }

        private async Task CancelSetHotWaterApi()
        {
            // Guarded in the same way as SetHotWaterApi, so a cancel cannot overlap a save that is
            // still running.
            if(IsProcessRunning)
            {
                return;
            }
				
            // Set hotwater heating
			SetTempRequest setHotWaterRequest = new SetTempRequest () 
			{ 
            	AccessToken = CoreConfigSettings.AccessTokenInMemory,
            	RefreshToken = LocalDataStore.GetCurrentRefreshToken(),
                ZoneId = DeviceId,
                ThermostatType = ThermostatModelType.HeatingHotWater,
                NextTime = null,
                    Status = SetpointStatus.FollowSchedule,
		};
		    
				PreApiCall();
            var setTempResponse = await _zoneFacade.SetHotWater(setHotWaterRequest);

                // Handled in the same way as a save: tokens are updated first, then
                // SuccessfulResponse runs.
                if (setTempResponse.Status == ResponseStatus.Success)
                { 
                    UpdateOAuthTokensIfValid(setTempResponse.IsReauthenticated, setTempResponse.ReauthenticatedRefreshToken, setTempResponse.ReauthenticatedAccessToken);

                    SuccessfulResponse();

                }
                else
                {
				// Passes this method and the label "CancelHotWaterApi", so failures can be told
				// apart from those in SetHotWaterApi.
				FailedResponse(CancelSetHotWaterApi, setTempResponse.Status, setTempResponse.ErrorResponse[0].Code, "CancelHotWaterApi");
            }
        }
    }
}
