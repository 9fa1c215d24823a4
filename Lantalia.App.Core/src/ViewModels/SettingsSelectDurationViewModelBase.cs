/*
 * Lets the user pick a "communication lost" alert duration for one location and notification type.
 * Init marks the list entry matching the passed duration, then fetches the server settings, which
 * reset the duration fields without saving. Tapping an entry runs ClickCommand, which sets
 * CurrentDuration; that stores the choice as a pending value and starts UpdateSettings, and a
 * successful save commits it and closes the screen. _throwServerError records whether the fetch or
 * the save failed, so UnknownErrorStatus can choose between a server-error message and a warning
 * popup.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using Lantalia.App.Core.Enums;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Services;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Models.RequestResponses.App;
using Jallavik.Localisation;
using MvvmCross.Platform;

namespace Lantalia.App.Core.ViewModels
{
    public class SettingsSelectDurationViewModelBase : SettingsViewModelBase
    {
        protected readonly ISettingsFacade SettingsFacade;

        protected int EvoAlertSaveId;
        protected int GetCurrentSettingsRequestId;

        protected SystemNotificationResponse Settings;
        protected int ConvertedCurrentDuration;
        /// <summary>
        /// True after a failed fetch and false after a failed save; only UnknownErrorStatus reads
        /// it.
        /// </summary>
        private bool _throwServerError;

        private SettingsNotificationsRequestType _type;
        public SettingsNotificationsRequestType Type
        {
            get { return _type; }
            set
            {
                _type = value;
                RaisePropertyChanged(() => Type);
            }
        }

        private string _locationId;
        public string LocationId
        {
            get { return _locationId; }
            set
            {
                _locationId = value;
                RaisePropertyChanged(() => LocationId);
            }
        }

        protected int _tempDuration;
        public int TempDuration
        {
            get { return _tempDuration; }
            set
            {
                _tempDuration = value;
                RaisePropertyChanged(() => TempDuration);
            }
        }

        protected int _currentDuration;
        /// <summary>
        /// Write-only and used for server-loaded state: it sets both the committed and the pending
        /// value and notifies CurrentDuration, but does not call UpdateSettings.
        /// </summary>
        public int CurrentDurationNoSave
        {
            set
            {
                _currentDuration = value;
                _tempDuration = value;
                RaisePropertyChanged(() => CurrentDuration);
            }
        }
        /// <summary>
        /// Only the pending value changes here; _currentDuration is committed by
        /// UpdateSettingsSuccessfulResponse once the save succeeds, so a failed save leaves the
        /// committed value as it was.
        /// </summary>
        protected virtual void SetCurrentDuration (int value)
        {
            _tempDuration = value;
        }
        public int CurrentDuration
        {
            get { return _currentDuration;
            }
            set 
            {            
                SetCurrentDuration(value);
                // The returned task is not awaited, so the setter returns before the request
                // completes.
                UpdateSettings();
            }
        }

        public SettingsSelectDurationViewModelBase(
            ISettingsFacade settingsFacade,
            IAnalyticsService analyticsService
        ) : base(analyticsService)
        {
            SettingsFacade = settingsFacade;
            // When IIsAndroidService can be resolved, the header is upper-cased; otherwise the
            // localized text is used as it is.
            SectionHeader = Mvx.CanResolve<IIsAndroidService>() ? "GenericStatus".Local().ToUpper() : "GenericStatus".Local();
        }

        public virtual void Init(Parameters parameters)
        {
            LocationId = parameters.LocationId;
            Type = parameters.Type;
            // DurationList must be assigned before Init runs, because the loop does not check it
            // for null.
            foreach(var d in DurationList)
            {
                d.IsCurrent = d.Value == parameters.CurrentDuration;
            }

            // Not awaited, so Init returns while the fetch is still running.
            GetCurrentSettings();
        }

        protected async Task GetCurrentSettings()
        {
            PreApiCall ();

            var response = await SettingsFacade.GetSystemNotificationSettings(new SystemNotificationRequest{LocationId = LocationId, UserId = CoreConfigSettings.UserId, AccessToken = CoreConfigSettings.AccessTokenInMemory, RefreshToken = LocalDataStore.GetCurrentRefreshToken()});

            if(response.Status == ResponseStatus.Success) {
                GetSettingsSuccessfulResponse(response);
                UpdateOAuthTokensIfRequired (response);
                PostApiCall ();
            } else {

                _throwServerError = true;
                // Uses the first error entry, so a failed response is expected to carry at least
                // one error.
                await FailedAPICall (response.ErrorResponse [0].Code, response.Status, true);
                PostApiCall ();

            }
        }

		/// <summary>
		/// For Gateway and EvoHome with the alert enabled, this stores the list index of the entry
		/// whose Value equals the server minutes. For example, with values [0, 15, 30, 60] and 30
		/// minutes, both duration fields become 2. First throws if no entry matches. When the alert
		/// is disabled, nothing is stored.
		/// </summary>
		protected virtual void GetSettingsSuccessfulResponse(ResponseData<SystemNotificationResponse> result)
		{
			int position = 0;

			switch(Type)
			{
				case SettingsNotificationsRequestType.Gateway:
					if(result.Content.IsGatewayCommunicationLostEnabled)
					{
						position = result.Content.GatewayCommunicationLostMinutes;
						CurrentDurationNoSave = DurationList.Select((v, i) => new { Index = i, Duration = v }).First(x => x.Duration.Value == position).Index;
					}
					else
					{
						position = 0;
					}
					break;
				case SettingsNotificationsRequestType.EvoHome:
					if(result.Content.IsEvoHomeCommunicationLostEnabled)
					{
						position = result.Content.EvoHomeCommunicationLostMinutes;
						CurrentDurationNoSave = DurationList.Select((v, i) => new { Index = i, Duration = v }).First (x => x.Duration.Value == position).Index;
					}
					else
					{
						position = 0;
					}
					break;
				default:
					// Any other type resets both duration fields to 0.
					CurrentDurationNoSave = 0;
					break;
			}
		}

		protected override void TimeOutStatus ()
		{
			Alert.ShowAlert("GenericServerErrorMessageTitle", "GenericServiceTimeOutMessage", AlertPopupType.OK);
		}

		protected override void InternalErrorStatus(ResponseStatus status,
			string internalErrorTitle="GenericWarning", string internalErrorMsg = "GenericServerErrorMessage")
		{
            APIRequestWarningWithPopup(status);
		}

		protected override void UnknownErrorStatus (ResponseStatus status)
		{
			// Set to true by a failed GetCurrentSettings: tracks an analytics event and publishes
			// a server-error message instead of showing the popup.
			if (_throwServerError == true) {
				MvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "API Request", "Error:", status.ToString(), 0));
				MvxMessenger.Publish(new ServerErrorMessage (this));
			} else {
                APIRequestWarningWithPopup(status);
			}
		}

		protected virtual async Task UpdateSettings()
		{
			PreApiCall ();

			// Type is passed separately so the facade knows which notification's setting to
			// update.
			var response = await SettingsFacade.UpdateSystemNotificationSettings(new SystemNotificationRequest{LocationId = LocationId, UserId = CoreConfigSettings.UserId, Settings = Settings, AccessToken = CoreConfigSettings.AccessTokenInMemory, RefreshToken = LocalDataStore.GetCurrentRefreshToken()}, Type);

			if(response.Status == ResponseStatus.Success)
			{
				UpdateSettingsSuccessfulResponse();
                UpdateOAuthTokensIfValid(response.IsReauthenticated, response.ReauthenticatedRefreshToken, response.ReauthenticatedAccessToken);
				PostApiCall();
				// Closes only on success; after a failure the screen stays open and the pending
				// value stays uncommitted.
				Close(this);
			}
			else
			{
				_throwServerError = false;
				await FailedAPICall (response.ErrorResponse [0].Code, response.Status, true);
				PostApiCall ();
			}
		}

		protected virtual void UpdateSettingsSuccessfulResponse()
		{
			// Both branches commit the pending value. The branch that runs when IIsAndroidService
			// resolves publishes ConvertedCurrentDuration in a message instead of raising
			// CurrentDuration.
			if(Mvx.CanResolve<IIsAndroidService> ()) {
				_currentDuration = _tempDuration;
				MvxMessenger.Publish(new SettingsAlertNotificationSettingChangedMessage(this)
					{
						SetDuration = ConvertedCurrentDuration,
						NotificationType = Type
					});
			} else {
				_currentDuration = _tempDuration;
				RaisePropertyChanged(() => CurrentDuration);
			}
		}
			
		public IMvxCommand ClickCommand
		{
			get
			{
				// A new command is built on each get; its parameter is the tapped entry, whose
				// Value is routed through the CurrentDuration setter and so triggers a save.
				return new MvxCommand<SettingsDurationEntry> (currentDuration =>
				{
					CurrentDuration = currentDuration.Value;
				});
			}
		}

		private List<SettingsDurationEntry> _durationList;
		public List<SettingsDurationEntry> DurationList
		{
			get { return _durationList; }
			set
			{
				_durationList = value;
				RaisePropertyChanged(() => DurationList);
			}
		}
		/// <summary>
		/// Navigation values that Init copies: the location, the notification type, and the
		/// duration used to mark the current entry.
		/// </summary>
		public class Parameters
		{
			public string LocationId { get; set; }

			public SettingsNotificationsRequestType Type { get; set; }

			public int CurrentDuration { get; set; }
		}
	}
}
