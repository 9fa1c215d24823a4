/*
 * Base view model for one zone's weekly schedule screen. Init takes the zone id, heat set-point
 * limits and system mode from its parameters. GetWeeklySchedule fetches the schedule through the
 * schedule cache service and leaves turning the response into screen days to subclasses, through
 * ProcessScheduleResults. Each fetch is wrapped in PreApiCall and PostApiCall, which switch the
 * busy flag, the progress HUD and the iOS network indicator. A failed response goes to
 * FailedResponse, which uses the error code to choose re-authentication, login, the maintenance
 * screen, the EULA screen or an alert. Messenger subscriptions made in the constructor let other
 * screens reload this schedule or close this screen, and closing releases both subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using Lantalia.App.Core.Enums;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.CacheManager;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.Models;
using Jallavik.Localisation;
using Lantalia.App.Core.Services;

namespace Lantalia.App.Core.ViewModels.Schedule
{
    public partial class ScheduleZoneDetailViewModelBase : BaseAuthenticationViewModel
    {
        protected readonly IScheduleCacheService _scheduleCacheService;
        protected readonly ILocationSettings _locationSettings;
        private MvxSubscriptionToken _closeCurrentViewToken;
        protected readonly IAlert _alert;
        private MvxSubscriptionToken _reloadScheduleToken;
        public const int CyclicRecursionCount = 2;
        protected ISchedulingFacade _schedulingFacade;
        /// <summary>
        /// Set to true by PreApiCall and back to false by PostApiCall, so it marks a request in
        /// progress.
        /// </summary>
        protected bool IsProcessRunning = false;
        /// <summary>
        /// Indexed by DayOfWeek as an int, so index 0 is Sunday, which matches the CurrentDay value
        /// that Init computes.
        /// </summary>
        public string[] DayNames = new string[]
        {
            "DayOfWeekSunday".Local(),
            "DayOfWeekMonday".Local(),
            "DayOfWeekTuesday".Local(),
            "DayOfWeekWednesday".Local(),
            "DayOfWeekThursday".Local(),
            "DayOfWeekFriday".Local(),
            "DayOfWeekSaturday".Local()
        };
		protected MvxSubscriptionToken EditSwitchpointToken;

        /// <summary>
        /// Services are resolved from the Mvx container. The two subscription tokens are kept so
        /// CloseViewFromMessage can unsubscribe from both; both messages are delivered on the main
        /// thread.
        /// </summary>
        public ScheduleZoneDetailViewModelBase()
        {
            _schedulingFacade = Mvx.Resolve<ISchedulingFacade>();
            _scheduleCacheService = Mvx.Resolve<IScheduleCacheService>();
            _locationSettings = Mvx.Resolve<ILocationSettings>();
            _alert = Mvx.Resolve<IAlert>();
            _closeCurrentViewToken = MvxMessenger.SubscribeOnMainThread<CloseViewMessage>(CloseViewFromMessage);
            _reloadScheduleToken = MvxMessenger.SubscribeOnMainThread<ReloadScheduleMessage>(ReloadSchedule);
        }

        /// <summary>
        /// Navigation parameters for the screen, which Init copies into the bindable properties.
        /// </summary>
        public class ParametersBase
        {
            public ParametersBase() { }

            public string ZoneId { get; set; }
            public double MinHeatPoint { get; set; }
            public double MaxHeatPoint { get; set; }
            public QuickActionType SystemMode { get; set; }
        }

        /// <summary>
        /// CurrentDay is the location's local weekday: the current UTC time is shifted by the
        /// location's offset in minutes. For example, Sunday 23:30 UTC with an offset of 60 becomes
        /// Monday 00:30, so CurrentDay is 1.
        /// </summary>
        public void Init(ParametersBase parameters)
        {
            ZoneId = parameters.ZoneId;
            MaxHeatSetPoint = parameters.MaxHeatPoint;
            MinHeatSetPoint = parameters.MinHeatPoint;
            SystemMode = parameters.SystemMode;

            var date = DateTime.UtcNow.AddMinutes(_locationSettings.TimeOffsetMinutes);
            CurrentDay = (int)date.DayOfWeek;
        }

        private bool _isScheduleUpdated;
        /// <summary>
        /// Empty hook that subclasses override to release their own subscriptions;
        /// BaseCleanupMessages is the public way to call it.
        /// </summary>
        protected virtual void CleanupMessages()
        {
        }

        /// <summary>
        /// The view is going: its message subscriptions are released.
        /// </summary>
        public void BaseCleanupMessages()
        {
            CleanupMessages();
        }

        /// <summary>
        /// The view now stands (its pager made); the schedule, which may have loaded before it,
        /// is handed to it again.
        /// </summary>
        public void OnViewLoaded()
        {
            RaisePropertyChanged(() => ScheduleData);
        }

        /// <summary>
        /// Turns a loaded schedule into the screen's days; each schedule screen does its own.
        /// False reports a failed response.
        /// </summary>
        protected virtual bool ProcessScheduleResults(ResponseData<List<ScheduleZone>> result)
        {
            return result.Status == ResponseStatus.Success;
        }

        /// <summary>
        /// Fetches the zone's schedule by ZoneId. On success the HUD is hidden here. On a failed
        /// status, FailedResponse hides it after handling the error code. If an exception is
        /// thrown, the catch block hides it and shows a no-data alert.
        /// </summary>
        protected async Task GetWeeklySchedule()
        {
            try
            {
                // Shows the HUD before the request, so the user sees progress while the cache
                // service call is awaited.
                PreApiCall();

                ResponseData<List<ScheduleZone>> result = await _scheduleCacheService.GetScheduleByZoneId(this.ZoneId);

                // A subclass's ProcessScheduleResults fills the screen days; false means the
                // response status was not Success.
                if (ProcessScheduleResults(result))
                {
                    PostApiCall();
                    return;
                }

                // Passes this method as the call to hand on for re-authentication. Only the first
                // error's code is used. The login delay flag is true when no IIsAndroidService can
                // be resolved.
                FailedResponse(GetWeeklySchedule, result.Status, result.ErrorResponse[0].Code, "Getting Schedule", !Mvx.CanResolve<IIsAndroidService>());

            }
            catch (Exception ex)
            {
                PostApiCall();

                _alert.ShowAlert("ZoneScheduleNoDataError","ZoneScheduleNoDataErrorMessage", AlertPopupType.OKSettingFailed);
            }
        }

        /// <summary>
        /// Chooses the handling by error code, falling back on status in the last default branch.
        /// PostApiCall runs after whichever branch ran, including after the awaited background
        /// re-authentication, so the HUD is hidden last.
        /// </summary>
        protected virtual async Task FailedResponse(Func<Task> methodCall, ResponseStatus status, ErrorCode code, string analyticsMessage, bool delayShowLogin = false)
        {
            switch (code)
            {
                case ErrorCode.ExpiredAccessToken:
                case ErrorCode.AccountLocked:
                    // An expired token or a locked account is handed to background
                    // re-authentication, along with the call that failed.
                    await ReautheticatedInBackground(methodCall);
                    break;
                case ErrorCode.NoAccessToken:
                case ErrorCode.OutDatedAccessToken:
                case ErrorCode.InvalidAccessToken:
                case ErrorCode.FailedToGetAccessToken:
                case ErrorCode.InvalidGrantType:
                    // Missing, invalid or outdated token errors go to the unauthorised handler
                    // with the login delay flag.
                    HandleUnAuthorisedError(delayShowLogin);
                    break;
                case ErrorCode.ServerError:
                case ErrorCode.UnexpectedServerError:
                    MvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "Schedule", "On click", analyticsMessage + " Failed " + code.ToString()));
                    // After a server error the maintenance screen is opened and this screen is
                    // closed.
                    ShowViewModel<MaintenanceModeViewModel>();
                    Close(this);
                    break;
                case ErrorCode.RequestTimedOut:
                case ErrorCode.NoInternetConnection:
                case ErrorCode.NoInternetConnectionPrompt:
                    MvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "Schedule", "On click", analyticsMessage + " Failed " + code.ToString()));
                    _alert.ShowAlert("GenericServerErrorMessageTitle", "GenericServiceTimeOutMessage", AlertPopupType.OKScheduleFailed);
                    break;
                default:
                    // Default covers three groups: the EULA and terms codes open the EULA screen;
                    // non-sequential set times show the no-data alert; anything else logs the
                    // status, not the code, and shows a generic server error.
                    if (code == ErrorCode.EulaTCNotSigned || code == ErrorCode.NewEndUserLicenseAgreement || code == ErrorCode.NewTermsAndConditions)
                    {
                        MvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "Schedule", "On click", analyticsMessage + " Failed " + code.ToString()));
                        ShowEulaViewIfNotShowing();
                    }
                    else if (code == ErrorCode.SetScheduleTimesMustBeSequential)
                    {
                        MvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "Schedule", "On click", analyticsMessage + " Failed " + code.ToString()));

                        _alert.ShowAlert("ZoneScheduleNoDataError", "ZoneScheduleNoDataErrorMessage", AlertPopupType.OKScheduleFailed);
                    }
                    else
                    {
                        MvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "API Request", "Error:", status.ToString()));
                        _alert.ShowAlert("GenericServerErrorMessageTitle", "GenericServerErrorMessage", AlertPopupType.OKScheduleFailed);
                    }
                    break;
            }

            PostApiCall();
        }

        /// <summary>
        /// Triggered by ReloadScheduleMessage. The message's IsUpdated flag is stored first, so
        /// DoClose knows whether to confirm discarding changes, and then the schedule is fetched
        /// again.
        /// </summary>
        private void ReloadSchedule(ReloadScheduleMessage obj)
        {
            IsScheduleUpdated = obj.IsUpdated;
            GetWeeklySchedule();
        }

        /// <summary>
        /// Unsubscribes from both messages and nulls the tokens, so calling it again does not
        /// unsubscribe twice. The screen is closed only when the message asks for it.
        /// </summary>
        protected virtual void CloseViewFromMessage(CloseViewMessage obj)
        {
            if (_closeCurrentViewToken != null)
            {
                MvxMessenger.Unsubscribe<CloseViewMessage>(_closeCurrentViewToken);
                _closeCurrentViewToken = null;
            }

            if (_reloadScheduleToken != null)
            {
                MvxMessenger.Unsubscribe<ReloadScheduleMessage>(_reloadScheduleToken);
                _reloadScheduleToken = null;
            }

            if(obj.ShouldCloseView)
            {
                this.Close(this);
            }
        }

        public int MaxSwitchPoints
        {
            get { return _maxSwitchPoints; }
            set
            {
                _maxSwitchPoints = value;
                RaisePropertyChanged(() => MaxSwitchPoints);
            }
        }
        private int _maxSwitchPoints;

        public int MinSwitchPoints
        {
            get { return _minSwitchPoints; }
            set
            {
                _minSwitchPoints = value;
                RaisePropertyChanged(() => MinSwitchPoints);
            }
        }
        private int _minSwitchPoints;

        /// <summary>
        /// IsShowingEula keeps a second EULA screen from opening while one is already showing.
        /// </summary>
        protected void ShowEulaViewIfNotShowing()
        {
            if (!IsShowingEula)
            {
                IsShowingEula = true;
                this.ShowViewModel<EulaAcceptRejectViewModel>();
            }
        }

        public string ZoneId
        {
            get { return _zoneId; }
            set
            {
                _zoneId = value;
                RaisePropertyChanged(() => ZoneId);
            }
        }
        private string _zoneId;

        public double MinHeatSetPoint
        {
            get { return _minHeatSetPoint; }
            set
            {
                _minHeatSetPoint = value;
                RaisePropertyChanged(() => MinHeatSetPoint);
            }
        }
        private double _minHeatSetPoint;

        public double MaxHeatSetPoint
        {
            get { return _maxHeatSetPoint; }
            set
            {
                _maxHeatSetPoint = value;
                RaisePropertyChanged(() => MaxHeatSetPoint);
            }
        }
        private double _maxHeatSetPoint;

        /// <summary>
        /// Read by DoClose to decide between a discard-changes confirmation and closing at once.
        /// </summary>
        public bool IsScheduleUpdated
        {
            get
            {
                return _isScheduleUpdated;
            }
            set
            {
                _isScheduleUpdated = value;
                RaisePropertyChanged(() => IsScheduleUpdated);
            }
        }

        public QuickActionType SystemMode
        {
            get { return _systemMode; }
            set
            {
                _systemMode = value;
                RaisePropertyChanged(() => SystemMode);
            }
        }
        private QuickActionType _systemMode;

        public int CurrentDay
        {
            get { return _currentDay; }
            set
            {
                _currentDay = value;
                RaisePropertyChanged(() => CurrentDay);
            }
        }
        private int _currentDay;

        /// <summary>
        /// Every set also publishes DisplayScheduleHudMessage, even when the value is unchanged, so
        /// other listeners follow the HUD state.
        /// </summary>
        public bool IsHudDisplayed
        {
            get { return _isHudDisplayed; }
            set 
            {
                _isHudDisplayed = value;
                RaisePropertyChanged(() => IsHudDisplayed);
                MvxMessenger.Publish(new DisplayScheduleHudMessage(this, _isHudDisplayed));
            }
        }
        private bool _isHudDisplayed;

        /// <summary>
        /// Each read returns a new command bound to DoClose.
        /// </summary>
        public ICommand CloseView
        {
            get
            {
                return new MvxCommand(DoClose);
            }
        }

        /// <summary>
        /// If the schedule has unsaved updates, a cancel-edit confirmation alert is shown.
        /// Otherwise a CloseViewMessage with ShouldCloseView true is published, which this view
        /// model's own subscription receives in CloseViewFromMessage.
        /// </summary>
        protected virtual void DoClose()
        {
            MvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "Schedule", "On click", "ZoneCancelScheduleClick"));

            if (IsScheduleUpdated)
            {
                _alert.ShowAlert("ZoneScheduleDetailCancelTitle","ZoneScheduleDetailCancelMessage", AlertPopupType.OKCancelScheduleEdit);
            }
            else
            {
                MvxMessenger.Publish(new CloseViewMessage(this, true));
            }
        }

		/// <summary>
		/// Each read builds a new command that starts DoSave.
		/// </summary>
		public ICommand SaveClicked
		{
			get
			{
				return new MvxCommand(() => DoSave());
			}
		}

        protected virtual async Task DoSave()
        {
            
        }

        public virtual void AddButtonClicked()
        {
            
        }
        /// <summary>
        /// Opens the copy screen with the selected day's parameters.
        /// </summary>
        public void CopyButtonClicked(ScheduleSelectableDayBaseViewModel.Parameters copyParameters)
        {
            ShowViewModel<ScheduleCopyViewModel>(copyParameters);
        }

        /// <summary>
        /// Opens the delete screen with the selected day's parameters.
        /// </summary>
        public void DeleteButtonClicked(ScheduleSelectableDayBaseViewModel.Parameters deleteParameters)
        {
            ShowViewModel<ScheduleDeleteViewModel>(deleteParameters);
        }

        /// <summary>
        /// Filled in by subclasses. OnViewLoaded raises the change again so a view built after
        /// loading still receives it.
        /// </summary>
        public SetPointsModelBase ScheduleData
        {
            get { return _scheduleData; }
            set
            {
                _scheduleData = value;
                RaisePropertyChanged(() => ScheduleData);
            }
        }
        private SetPointsModelBase _scheduleData;

        /// <summary>
        /// Shows the HUD, which also publishes its message, and turns on the iOS network indicator.
        /// </summary>
        protected void PreApiCall()
        {
            IsProcessRunning = true;
            IsHudDisplayed = true;

            NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, true, false);
        }

        /// <summary>
        /// Undoes everything PreApiCall set: clears the busy flag, hides the HUD and turns the
        /// network indicator off.
        /// </summary>
        protected void PostApiCall()
        {
            IsProcessRunning = false;
            IsHudDisplayed = false;

            NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, false, false);
        }
    }
}
