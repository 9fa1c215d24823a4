/*
 * A base view model for a set-temperature screen: it resolves analytics, alert, zone and
 * schedule-cache services and listens for CloseModal, which hides the HUD and closes the view
 * model. Derived classes wrap API calls in PreApiCall, then finish with SuccessfulResponse or
 * FailedResponse; both publish a SetTemperatureMessage state and end in PostApiCall.
 * SetDefaultSetUntilTime fills SetUntilTime from schedule switch points, and
 * GetUTCTimeFromPickerTime turns that "hours:minutes" string into a UTC instant. Both use the
 * location's minute offset from UTC. Message tokens must be released through
 * EnsureMessageSubscriptionsRemoved.
 */
#region

using System;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.Platform;
using MvvmCross.Platform.UI;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;
using Lantalia.App.Core.CacheManager;
using Lantalia.App.Core.Enums;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Resources;
using Lantalia.App.Core.Services;
using Lantalia.App.Core.ViewModels;
using Lantalia.DataServices.Facades.Models;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Interfaces;
using Enums;
using SetTemperatureViewModelPresenterType = global::Enums.SetTemperatureViewModelPresenterType;

using MvvmCross.Localization;
#endregion

namespace Lantalia.App.Core
{
	public class SetTempBaseViewModel : BaseAuthenticationViewModel
	{
		protected readonly IAnalyticsService _analyticsService;
		protected readonly IAlert _alert;
		private MvxSubscriptionToken _saveProgressMessage;
		private MvxSubscriptionToken _closeMessageToken;
		protected readonly IZoneFacade _zoneFacade;
		private readonly IScheduleCacheService _scheduleCacheService;

		protected string _deviceId;
		protected string _setUntilTime;
		protected bool _holdTemperaturePermanently;

		private bool _isUnprogrammable;
		private bool _isScrolling;
		private bool _saveButtonHasBeenPressed;
		private bool _showCancelButton = false;
		private bool _showSaveButton = false;
		private bool _isHudDisplayed = false;

        private TemperatureColor _temperatureBackgroundColor;
        private SetTemperatureViewModelPresenterType _presenterType;

        /// <summary>
        /// Set true by PreApiCall and false by PostApiCall, so it marks an API call in flight.
        /// </summary>
        protected bool IsProcessRunning = false;

		public SetTempBaseViewModel()
		{
			_analyticsService = Mvx.Resolve<IAnalyticsService>();
			_alert = Mvx.Resolve<IAlert>();
			_zoneFacade = Mvx.Resolve<IZoneFacade>();
			_scheduleCacheService = Mvx.Resolve<IScheduleCacheService>();
			// The token is kept so EnsureMessageSubscriptionsRemoved can unsubscribe this handler.
			_closeMessageToken = MvxMessenger.Subscribe<CloseModal>(
				message =>
			   			 {
			   			 		IsHudDisplayed = false;
			   		 			MvxTrace.Trace("Received CloseModel");
								Close(this);
			   			 });
        }

		/// <summary>
		/// Each token is nulled after release, so calling this again skips it before deferring to
		/// the base class.
		/// </summary>
		public override void EnsureMessageSubscriptionsRemoved()
		{
			if (_saveProgressMessage != null)
			{
				_saveProgressMessage.Dispose();
				_saveProgressMessage = null;
			}
			if (_closeMessageToken != null)
			{
				MvxMessenger.Unsubscribe<CloseModal>(_closeMessageToken);
				_closeMessageToken = null;
			}
			base.EnsureMessageSubscriptionsRemoved();
		}


		/// <summary>
		/// _setUntilTime must hold two integer parts split by ':', or parsing throws. Example:
		/// offset 60, UTC now 22:30 gives local 23:30. "07:15" today is not later, so it rolls to
		/// tomorrow 07:15 local, which is 06:15 UTC tomorrow.
		/// </summary>
		protected virtual DateTime GetUTCTimeFromPickerTime(int offsetMinutes)
		{
			var nowUTC = DateTime.UtcNow;
			var nowLocalTime = nowUTC.AddMinutes(offsetMinutes);

			var year = nowLocalTime.Year;
			var month = nowLocalTime.Month;
			var day = nowLocalTime.Day;

			var dateTimeOffSetResult = new DateTime(year, month, day, Convert.ToInt32(_setUntilTime.Split(':')[0]), Convert.ToInt32(_setUntilTime.Split(':')[1]), 0);
			// CompareTo below 1 covers both earlier and equal, so a time equal to now also moves
			// to the next day.
			if (dateTimeOffSetResult.CompareTo(nowLocalTime) < 1)
			{
				dateTimeOffSetResult = dateTimeOffSetResult.AddDays(1);
			}
			// The built DateTime has unspecified kind, so DateTimeOffset takes it with the given
			// offset. The offset must be whole minutes within plus or minus 14 hours, or the
			// constructor throws.
			var dateTimeOffset = new DateTimeOffset(dateTimeOffSetResult, TimeSpan.FromMinutes(Convert.ToDouble(offsetMinutes)));
			var utcTime = dateTimeOffset.UtcDateTime;
			return utcTime;
		}

		/// <summary>
		/// Being async void, callers cannot await it. SetUntilTime changes later and reaches
		/// bindings through its change notification. DeviceId is used as the zone id for the
		/// schedule lookup.
		/// </summary>
		protected async void SetDefaultSetUntilTime(ILocationSettings locationSettings)
		{
            var assignedSchedules = await _scheduleCacheService.GetScheduleByZoneId(DeviceId);

			var locationTime = DateTime.UtcNow.AddMinutes((double)locationSettings.TimeOffsetMinutes);
			// Flattens every daily schedule's switch points into day and time pairs, sorted by
			// DayOfWeek (Sunday is 0) and then by time.
			var switchPoints =
				assignedSchedules.Content.SelectMany(s => s.DailySchedules.SelectMany(d => d.SwitchPoints.Select(p => new { d.DayOfWeek, p.TimeOfDay })))
					.OrderBy(d => d.DayOfWeek)
					.ThenBy(d => d.TimeOfDay);
			// Picks the first switch point later today, else the earliest one tomorrow; % 7 wraps
			// Saturday (6) to Sunday (0). Example: Tuesday 18:00 with points Tue 06:00 and Tue
			// 22:00 picks 22:00. If neither exists, SetUntilTime is left unchanged.
			var switchPointToUse =
				switchPoints.FirstOrDefault(z => z.DayOfWeek == locationTime.DayOfWeek && z.TimeOfDay > locationTime.TimeOfDay) ??
				switchPoints.FirstOrDefault(z => (int)z.DayOfWeek == ((int)locationTime.DayOfWeek + 1) % 7);

			if (switchPointToUse != null)
			{
				var timeOfDay = switchPointToUse.TimeOfDay;
				// Hours and minutes are formatted separately and joined with ':', the shape
				// GetUTCTimeFromPickerTime splits apart.
				SetUntilTime = (((int)timeOfDay.Hours).ToSetUntilComponentFormat() + ":" + ((int)timeOfDay.Minutes).ToSetUntilComponentFormat());
			}
		}

		public string DeviceId
		{
			get { return _deviceId; }
			set { _deviceId = value; RaisePropertyChanged(() => DeviceId); }
		}

		public string SetUntilTime
		{
			get { return _setUntilTime; }
			set
			{
				_setUntilTime = value;
				RaisePropertyChanged(() => SetUntilTime);
			}
		}

		public bool HoldTemperaturePermanently
		{
			get { return _holdTemperaturePermanently; }
			set { _holdTemperaturePermanently = value; RaisePropertyChanged(() => HoldTemperaturePermanently); }

		}

		public bool IsUnprogrammable
		{
			get { return _isUnprogrammable; }
			set { _isUnprogrammable = value; RaisePropertyChanged(() => IsUnprogrammable); }
		}

		public bool IsScrolling
		{
			get { return _isScrolling; }
			set { _isScrolling = value; RaisePropertyChanged(() => IsScrolling); }
		}

		public bool SaveButtonHasBeenPressed
		{
			get { return _saveButtonHasBeenPressed; }
			set { _saveButtonHasBeenPressed = value; RaisePropertyChanged(() => SaveButtonHasBeenPressed); }
		}

		public bool ShowCancelButton
		{
			get { return _showCancelButton; }
			set { _showCancelButton = value; RaisePropertyChanged(() => ShowCancelButton); }
		}

		public bool ShowSaveButton
		{
			get { return _showSaveButton; }
			set { _showSaveButton = value; RaisePropertyChanged(() => ShowSaveButton); }
		}

		public bool IsHudDisplayed
		{
			get { return _isHudDisplayed; }
			set { _isHudDisplayed = value; RaisePropertyChanged(() => IsHudDisplayed); }
		}

        /// <summary>
        /// Unlike the other setters, change is raised only when the value actually differs.
        /// </summary>
        public TemperatureColor TemperatureBackgroundColor
        {
            get { return _temperatureBackgroundColor; }
            set
            {
                if (_temperatureBackgroundColor != value)
                {
                    _temperatureBackgroundColor = value;
                    RaisePropertyChanged(() => TemperatureBackgroundColor);
                }
            }
        }

        public SetTemperatureViewModelPresenterType PresenterType
        {
            get { return _presenterType; }
            set
            {
                _presenterType = value;
                RaisePropertyChanged(() => PresenterType);
            }
        }


		/// <summary>
		/// Does nothing by default; subclasses override it. Each get builds a new command instance.
		/// </summary>
		public virtual MyCommand CancelOverrideClicked
		{
			get
			{
				return new MyCommand(() =>
				{
				});
			}
		}

		/// <summary>
		/// PermanentClicked and SetUntilButtonClicked only toggle HoldTemperaturePermanently;
		/// neither calls the API.
		/// </summary>
		public MyCommand PermanentClicked
		{
			get
			{
				return new MyCommand(() =>
				{
					HoldTemperaturePermanently = true;
				});
			}
		}

		public MyCommand SetUntilButtonClicked
		{
			get
			{
				return new MyCommand(() =>
				{
					HoldTemperaturePermanently = false;
				});
			}
		}

		public void CloseView()
		{
			Close(this);
		}

		/// <summary>
		/// Marks the call busy, shows the HUD, announces Processing to subscribers and turns on the
		/// network activity indicator.
		/// </summary>
		protected void PreApiCall()
		{
			IsProcessRunning = true;
			IsHudDisplayed = true;
			MvxMessenger.Publish(new SetTemperatureMessage(this, SetTemperatureMessage.SetTemperatureState.Processing));
			NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, true);
		}

		/// <summary>
		/// Reverses PreApiCall's busy, HUD and indicator changes but publishes no state; callers
		/// announce the outcome themselves.
		/// </summary>
		protected void PostApiCall()
		{
			IsProcessRunning = false;
			IsHudDisplayed = false;
			NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, false);
		}

		/// <summary>
		/// Success and change messages are published before the busy state and HUD are cleared.
		/// </summary>
		protected virtual void SuccessfulResponse()
		{
			MvxMessenger.Publish(new SetTemperatureMessage(this, SetTemperatureMessage.SetTemperatureState.Success));
			MvxMessenger.Publish(new TemperatureOrQuickActionChangedMessage(this));
			PostApiCall();
		}

		/// <summary>
		/// Every branch publishes Failed, and every path ends in PostApiCall. Parsing and update
		/// failures log analytics and show an alert. Invalid credentials run the unauthorised
		/// handler and close. Maintenance closes this view first, then shows the maintenance
		/// screen. Terminal tone shows only the EULA view, with no alert. Other codes log the
		/// response status rather than the error code.
		/// </summary>
		protected virtual async Task FailedResponse(Func<Task> methodCall, ResponseStatus status, ErrorCode code, string analyticsMessage)
		{
			switch (code)
			{
				case ErrorCode.ParsingError:
					MvxMessenger.Publish(new SetTemperatureMessage(this, SetTemperatureMessage.SetTemperatureState.Failed));
					// The event label joins the caller's analytics message with the error code's
					// enum name.
					MvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "SetTemperatureOrHotwaterViewModel", "SetTemperatureFailure", analyticsMessage + ": " + ErrorCode.ParsingError, 0));
					_alert.ShowAlert("GenericErrorUpdating", "LocationSetTemperatureErrorUpdatingMessage", AlertPopupType.OK);
					break;
				case ErrorCode.LantaliaMobileApiFailedToUpdateThermostat:
					MvxMessenger.Publish(new SetTemperatureMessage(this, SetTemperatureMessage.SetTemperatureState.Failed));
					MvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "SetTemperatureOrHotwaterViewModel", "AuthorisationTimeOut", analyticsMessage + ": " + ErrorCode.LantaliaMobileApiFailedToUpdateThermostat, 0));
					_alert.ShowAlert("GenericErrorUpdating", "LocationSetTemperatureWarningUpdatingMessage", AlertPopupType.OK);
					break;
				case ErrorCode.LantaliaMobileApiInvalidUserCredentials:
					MvxMessenger.Publish(new SetTemperatureMessage(this, SetTemperatureMessage.SetTemperatureState.Failed));
					HandleUnAuthorisedError(false);
					Close(this);
					break;
				case ErrorCode.LantaliaMobileApiSystemMaintenance:
					MvxMessenger.Publish(new SetTemperatureMessage(this, SetTemperatureMessage.SetTemperatureState.Failed));
					Close(this);
					ShowViewModel<MaintenanceModeViewModel>();
					break;
				case ErrorCode.LantaliaMobileApiThermostatInTerminalTone:
					MvxMessenger.Publish(new SetTemperatureMessage(this, SetTemperatureMessage.SetTemperatureState.Failed));
					ShowEulaViewIfNotShowing();
					break;
				default:
					MvxMessenger.Publish(new SetTemperatureMessage(this, SetTemperatureMessage.SetTemperatureState.Failed));
					MvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "API Request", "Error:", status.ToString(), 0));
					_alert.ShowAlert("GenericServerErrorMessageTitle", "GenericServerErrorMessage", AlertPopupType.OK);
					break;
			}
			PostApiCall();
		}
	}
}
