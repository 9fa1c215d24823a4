/*
 * Runs the right-hand activity feed: messenger messages trigger reloads, panel logs are fetched
 * from the security panel facade in blocks of 20, grouped into dated sections and bound through
 * ActivityFeedItems. A plain load requests the first _currentPage*20 logs and rebuilds the whole
 * menu. A refresh first asks the panel for a command event log id, shows a "Just Now" placeholder
 * section, queries the system status once and reloads the logs if the panel status is correct. The
 * success and failure paths clear _isLoading and IsBusy, hide the network indicator and cancel
 * cts, and IsBusy becoming false publishes ActivityFeedUpdateMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Honeywell.AppAnalyticsService;
using Honeywell.DataServices.Common.Facades.Models;
using Honeywell.DataServices.Tc.Facade.Models.Panel.Response;
using Honeywell.DataServices.Tc.FacadeApi;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;
using Obdalia.Api.Models.Panel.Response;
using Lantalia.App.Core.Messages;
using static Lantalia.App.Core.Messages.ViewUpdateMessages;
using Lantalia.App.Core.Resources.LocalStrings;
using static Lantalia.App.Core.Resources.TrackingParams;
using Lantalia.App.Core.Services;
using Lantalia.App.Core.ViewModels.Security;
using Lantalia.DataServices.Facades.Interfaces;

namespace Lantalia.App.Core.ViewModels
{
    public class RightMenuViewModel : BaseNetworkViewModel
    {
        /// <summary>
        /// Upper bound on the feed: a response of exactly 500 logs counts as the last page, which
        /// is page 25 at 20 per page.
        /// </summary>
        private const int _activityCountLimit = 500;

        /// <summary>
        /// The tokens are kept in fields because an MvvmCross messenger subscription lasts only
        /// while its token stays referenced.
        /// </summary>
        private readonly MvxSubscriptionToken _reloadToken, _initialLoadToken, _locationChangedToken, _demoToken;

        /// <summary>
        /// Not readonly because ResetDemoMode replaces both facades.
        /// </summary>
        private ISecurityPanelFacade _securityPanelFacade;
        private ISecurityEventLogStatusFacade _securityEventLogStatusFacade;

        private bool _isLoading;
        private bool _loadedLastPage;
        /// <summary>
        /// Lets the first successful load clear any pending refresh error cell so the first display
        /// never shows one.
        /// </summary>
        private bool _isFirstLoadNewLogs = true;
        /// <summary>
        /// Gates InitialLoadSecurityActivityFeedMessage so it reloads only once until a
        /// LocationChangedMessage re-arms it.
        /// </summary>
        private bool _isInitialOpening = true;
        /// <summary>
        /// Number of 20-log pages requested; every request starts at offset 0, so page 3 fetches 60
        /// logs and rebuilds the whole list.
        /// </summary>
        private int _currentPage;
        /// <summary>
        /// When true, the next LoadNewPanelLogs re-adds the placeholder row in its failed state
        /// after the menu is rebuilt.
        /// </summary>
        private bool _shouldShowRefreshErrorCell;
        private readonly TimeSpan _firstPollingDelay = TimeSpan.FromMilliseconds(0);
        private readonly TimeSpan _subsequentSystemStatusPollingDelay = TimeSpan.FromSeconds(2);
        /// <summary>
        /// Shared by the status query; CancelNetworkRequest cancels it and UpdateSystemStatus
        /// replaces it once cancelled.
        /// </summary>
        private CancellationTokenSource cts;
        /// <summary>
        /// Set from a successful refresh response and sent as the Id of the status query.
        /// </summary>
        private string _panelCommandEventLogId = string.Empty;
        /// <summary>
        /// Placeholder row and its "Just Now" section, created lazily and reused across refreshes.
        /// </summary>
        private ActivityFeedItemViewModel _refreshLoadingActivityFeedItem;
        private ActivityFeedMenuViewModel.SectionGroup _refreshLoadingActivityFeedSection;
        private string _menuCategoryTitle;
        private string _menuTitle;
        private bool _showErrorView;
        /// <summary>
        /// Set to null by ReloadActivityFeed; AddRefreshLoadingActivityFeedItem recreates it when
        /// needed.
        /// </summary>
        private ActivityFeedMenuViewModel _activityFeedItems = new ActivityFeedMenuViewModel();
        private MvxAsyncCommand _reloadCommand;
        private bool _isBusy;

        /// <summary>
        /// Subscribes to reload, initial-load, location-change and demo-mode messages before
        /// storing the facades.
        /// </summary>
        public RightMenuViewModel(IBaseIoCContainer baseIoCContainer, ISecurityPanelFacade securityPanelFacade, IRequestIdService requestIdService, ISecurityEventLogStatusFacade securityEventLogStatusFacade) : base(baseIoCContainer, requestIdService)
        {
            if (_reloadToken == null)
                _reloadToken = MvxMessenger.Subscribe<LoadSecurityActivityFeedMessage>(ReloadActivityFeed);

            if (_initialLoadToken == null)
                _initialLoadToken = MvxMessenger.Subscribe<InitialLoadSecurityActivityFeedMessage>(InitialActivityFeedLoad);

            if (_locationChangedToken == null)
                _locationChangedToken = MvxMessenger.Subscribe<LocationChangedMessage>(RefreshInitialLoadOpening);

            if (_demoToken == null)
                _demoToken = MvxMessenger.Subscribe<DemoModeMessage>(ResetDemoMode);

            _securityPanelFacade = securityPanelFacade;
            _securityEventLogStatusFacade = securityEventLogStatusFacade;
        }

        /// <summary>
        /// Ignored while a request is in flight or after the last page; otherwise moves to the next
        /// page through the non-refresh path, so page 1 becomes 2 and 40 logs are requested.
        /// </summary>
        public void LoadNextPage()
        {
            if (_isLoading || _loadedLastPage) return;
            _isLoading = true;
            _currentPage += 1;
            LoadCurrentPage();
        }

        /// <summary>
        /// Only the first initial-load message after construction or a location change triggers a
        /// reload.
        /// </summary>
        private void InitialActivityFeedLoad(InitialLoadSecurityActivityFeedMessage obj)
        {
            if (!_isInitialOpening)
                return;
            
            _isInitialOpening = false;
            ReloadActivityFeed(obj);
        }

        /// <summary>
        /// Re-arms the initial load for the newly selected location.
        /// </summary>
        private void RefreshInitialLoadOpening(LocationChangedMessage obj)
        {
            _isInitialOpening = true;
        }

        private void ReloadActivityFeed(LoadSecurityActivityFeedMessage obj)
        {
            // Nulling the list before reloading leaves ActivityFeedItems null until the response
            // arrives. The refresh-cell helpers allow for a null list in that window.
            ActivityFeedItems = null;
            RefreshRightMenu(false);
        }

        /// <summary>
        /// Resolves both facades again from the IoC container so later calls use whatever
        /// implementations are registered now.
        /// </summary>
        private void ResetDemoMode(DemoModeMessage obj)
        {
            _securityPanelFacade = MvvmCross.Platform.Mvx.Resolve<ISecurityPanelFacade>();
            _securityEventLogStatusFacade = MvvmCross.Platform.Mvx.Resolve<ISecurityEventLogStatusFacade>();
        }

        #region Databinding Properties

        public string MenuCategoryTitle
        {
            get => _menuCategoryTitle;
            set => SetProperty(ref _menuCategoryTitle, value);
        }

        public string MenuTitle
        {
            get => _menuTitle;
            set => SetProperty(ref _menuTitle, value);
        }

        public bool ShowErrorView
        {
            get => _showErrorView;
            set => SetProperty(ref _showErrorView, value);
        }

        public ActivityFeedMenuViewModel ActivityFeedItems
        {
            get => _activityFeedItems;
            set => SetProperty(ref _activityFeedItems, value);
        }

        public string ActivityFeedTitle => LocalStrings.ActivityFeedTitle;
        public string ActivityFeedSubtitle => LocalStrings.ActivityFeedSubtitle;
        public string LeftMenuRefreshButton => LocalStrings.LeftMenuRefreshButton;
        public string ActivityFeedLoadingErrorTitle => LocalStrings.ActivityFeedLoadingErrorTitle;
        public string ActivityFeedLoadingErrorMessage => LocalStrings.ActivityFeedLoadingErrorMessage;

        #endregion

        #region Methods

        /// <summary>
        /// Resets paging to the first page before loading; a refresh does not re-read earlier
        /// pages.
        /// </summary>
        private void RefreshRightMenu(bool isARefreshCommand)
        {
            _loadedLastPage = false;
            _currentPage = 1;
            LoadCurrentPage(isARefreshCommand);
        }

        /// <summary>
        /// Callers never await this method, so every exception is caught here and reported through
        /// analytics and a generic alert.
        /// </summary>
        private async void LoadCurrentPage(bool isARefreshCommand = false)
        {
            try
            {
                var locationId = LocationSettings.CurrentLocationID;

                // Without an in-memory access token, and outside demo mode, only the error view is
                // shown and nothing is requested.
                if (string.IsNullOrEmpty(CoreConfigSettings.CurrentLocationSecurityAccessTokenInMemory) && !DemoDetector.IsDemoActive())
                {
                    // Somehow TokenInMemory is empty..
                    ShowErrorView = true;
                    return;
                }

                // Turned off again by LoadNewPanelLogs, DealWithFailedStatus,
                // StopUpdateSystemStatus or the catch block.
                NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, true, false);

                if (isARefreshCommand)
                {
                    //Remove previous Refresh Loading Cell if it exists
                    RemoveRefreshLoadingActivityFeedItem();

                    // Also sets _shouldShowRefreshErrorCell, so the placeholder is shown as failed
                    // unless a later successful log load clears it.
                    AddRefreshLoadingActivityFeedItem();

                    // On success, Content holds the command event log id used by the status query.
                    var response = await _securityPanelFacade.GetPanelCommandEventLogsAsync(CoreConfigSettings.CurrentLocationSecurityAccessTokenInMemory);
                    if (response.Status == ResponseStatus.Success)
                    {
                        _panelCommandEventLogId = response.Content;

                        ChangeRefreshLoadingActivityFeedItemText(LocalStrings.ActivityFeedTransferData);

                        // Not awaited, so the refresh is tracked as successful below before the
                        // status query or the log reload finishes.
                        UpdateSystemStatus();

                        OnRefreshCommandFinished(response.Status, null, true);
                    }
                    else if (response.Status == ResponseStatus.Failure)
                    {
                        // Passing false skips the error view and shows an alert chosen from the
                        // error code instead.
                        await DealWithFailedStatus(locationId, false, response.ErrorResponse[0].Code);

                        OnRefreshCommandFinished(response.Status, response.ErrorResponse?.Any() == true ? (ErrorCode?)response.ErrorResponse[0].Code : null, false);
                    }
                }
                else
                {
                    var locale = SecurityHelpers.ConvertLantaliaLanguageEnumToTcLocale(LanguageService.GetValidLanguageCodeExtended());

                    // Requests logs from offset 0 up to _currentPage*20 with the all-events filter
                    // and the app's current language as locale.
                    var response = await _securityPanelFacade.GetPanelLogsAsync(CoreConfigSettings.CurrentLocationSecurityAccessTokenInMemory, 0, _currentPage * 20, "home.events.filter.all", locale);

                    if (response.Status == ResponseStatus.Success)
                    {
                        LoadNewPanelLogs(response.Content);
                    }
                    else if (response.Status == ResponseStatus.Failure)
                    {
                        // A failure from a plain load replaces the feed with the error view.
                        await DealWithFailedStatus(locationId, true, response.ErrorResponse[0].Code);
                    }
                    else
                    {
                        // Any status other than Success or Failure is treated as a generic error
                        // and shows the error view.
                        await DealWithFailedStatus(locationId);
                    }
                }
            }
            catch (Exception ex)
            {
                AppAnalyticsService.TrackException(ex);
                NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, false, false);
                // Clears the loading flags so LoadNextPage and the reload command can run again
                // after an exception.
                _isLoading = false;
                IsBusy = false;
                await AlertService.ShowAsync(LocalStrings.GenericServerErrorMessageTitle,
                    LocalStrings.GenericServerErrorMessage, LocalStrings.GenericOK);
            }
        }

        /// <summary>
        /// Queries the panel once for the command event log's status and either reloads the logs or
        /// marks the refresh as failed.
        /// </summary>
        private async void UpdateSystemStatus()
        {
            var locationId = LocationSettings.CurrentLocationID;

            // A new source is needed after each cancel, because a cancelled token cannot be reset.
            if (cts == null || cts.IsCancellationRequested)
            {
                cts = new CancellationTokenSource();
            }

            // With an expired session the poll is dropped and the refresh is marked as failed.
            if (!SecuritySessionManagerService.Instance.IsSessionValid(locationId))
            {
                CancelNetworkRequest();

                //If busy indicator is active, remove it
                if (_isLoading)
                    NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, false, false);

                _isLoading = false;
                IsBusy = false;
                // Requires the placeholder row, which the refresh path adds before calling this
                // method.
                ChangeRefreshLoadingActivityFeedToFailed();
                // Set after the row is marked failed so the next rebuilt menu shows the failure
                // again.
                _shouldShowRefreshErrorCell = true;

                return;
            }

            try
            {
                // The request carries the access token and the event log id; cancelling cts aborts
                // it.
                var response = await _securityEventLogStatusFacade.GetSecuritySystemStatusForCommandEventLog(new Honeywell.DataServices.Tc.Facade.Models.EventLog.Request.EventLogRequest
                {
                    AccessToken = CoreConfigSettings.CurrentLocationSecurityAccessTokenInMemory,
                    Id = _panelCommandEventLogId
                }, cts.Token);

                if (response.Status == ResponseStatus.Success)
                {
                    // A correct panel status leads to a fresh log load; anything else ends the
                    // refresh as failed.
                    if (response.Content.GotCorrectPanelStatus)
                    {
                        UpdatePanelLogs(locationId);
                    }
                    else
                    {
                        StopUpdateSystemStatus();
                    }
                }
                else
                {
                    // Falls back to GenericError when the response carries no error entries; false
                    // means an alert rather than the error view.
                    await DealWithFailedStatus(locationId, false, response.ErrorResponse?.Any() == true ? response.ErrorResponse[0].Code : ErrorCode.GenericError);
                    StopUpdateSystemStatus();
                }
            }
            catch (Exception ex)
            {
                AppAnalyticsService.TrackException(ex);
                StopUpdateSystemStatus();
            }
        }

        /// <summary>
        /// Performs the same request as a plain load, but a success also clears the refresh error
        /// flag so the placeholder section is removed.
        /// </summary>
        private async void UpdatePanelLogs(string locationId)
        {
            try
            {
                var locale = SecurityHelpers.ConvertLantaliaLanguageEnumToTcLocale(LanguageService.GetValidLanguageCodeExtended());
                var response = await _securityPanelFacade.GetPanelLogsAsync(CoreConfigSettings.CurrentLocationSecurityAccessTokenInMemory, 0, _currentPage * 20, "home.events.filter.all", locale);

                if (response.Status == ResponseStatus.Success)
                {
                    _shouldShowRefreshErrorCell = false;
                    LoadNewPanelLogs(response.Content);
                }
                else if (response.Status == ResponseStatus.Failure)
                {
                    await DealWithFailedStatus(locationId, true, response.ErrorResponse[0].Code);
                }
                else
                {
                    await DealWithFailedStatus(locationId);
                }
            }
            catch (Exception ex)
            {
                AppAnalyticsService.TrackException(ex);
                StopUpdateSystemStatus();
            }
        }

        private void CancelNetworkRequest()
        {
            if (cts != null)
                cts.Cancel();
        }

        /// <summary>
        /// Ends a refresh as failed: cancels the query, clears the loading state and leaves the
        /// placeholder row showing the failure text.
        /// </summary>
        private void StopUpdateSystemStatus()
        {
            CancelNetworkRequest();

            //If busy indicator is active, remove it
            if (_isLoading)
                NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, false, false);

            _isLoading = false;
            IsBusy = false;

            ChangeRefreshLoadingActivityFeedToFailed();

            _shouldShowRefreshErrorCell = true;
        }

        private void LoadNewPanelLogs(SecurityPanelLogsResponse panelLogs)
        {
            NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, false, false);

            _isLoading = false;
            IsBusy = false;

            ShowErrorView = false;

            // Last page when fewer logs came back than requested or the 500 cap was hit; for
            // example page 2 requests 40, and 33 returned gives true.
            _loadedLastPage = panelLogs.Logs.LogDataList.Count < _currentPage * 20 || panelLogs.Logs.LogDataList.Count == _activityCountLimit;
            // Replaces the whole menu, which also drops any placeholder section; the steps below
            // restore or remove it.
            ActivityFeedItems = CreateMenu(panelLogs.Logs.LogDataList);

            // After the first load, this block is skipped and the flag set by a refresh decides
            // the placeholder.
            if (_isFirstLoadNewLogs)
            {
                _shouldShowRefreshErrorCell = false;
                _isFirstLoadNewLogs = false;
            }

            if (_shouldShowRefreshErrorCell)
            {
                AddRefreshLoadingActivityFeedItem();
                ChangeRefreshLoadingActivityFeedToFailed();
            }
            else
            {
                RemoveRefreshLoadingActivityFeedItem();
            }

            // Cancels cts so that the next status query creates a fresh source.
            CancelNetworkRequest();
        }

        /// <summary>
        /// Defaults to the error view with a generic error code.
        /// </summary>
        private async Task DealWithFailedStatus(string locationId)
        {
            await DealWithFailedStatus(locationId, true, ErrorCode.GenericError);
        }

        /// <summary>
        /// With shouldShowErrorScreen true, only the error view is shown; otherwise the error view
        /// is hidden and the error code picks the alert or session handling.
        /// </summary>
        private async Task DealWithFailedStatus(string locationId, bool shouldShowErrorScreen, ErrorCode errorCode)
        {
            NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, false, false);

            _isLoading = false;
            IsBusy = false;

            CancelNetworkRequest();

            if (shouldShowErrorScreen)
            {
                ShowErrorView = true;
                return;
            }

            ShowErrorView = false;

            switch (errorCode)
            {
                case ErrorCode.UserSessionExpired:
                    // Invalidates the stored session and announces it so that other views can
                    // react to the expired session.
                    SecuritySessionManagerService.Instance.InvalidateSession(locationId);
                    MvxMessenger.Publish(new SessionInvalidMessage(this, false));
                    break;
                case ErrorCode.CommandBusy:
                    await AlertService.ShowAsync(LocalStrings.SecurityCommandBusyTitle,
                        LocalStrings.SecurityCommandBusyMessage, LocalStrings.GenericOK);
                    break;
                case ErrorCode.ServiceTimeOut:
                    await AlertService.ShowAsync(LocalStrings.GenericServerErrorMessageTitle,
                        LocalStrings.GenericServiceTimeOutMessage, LocalStrings.GenericOK);
                    break;
                // Unauthorized, missing camera media and any unlisted code are logged and get the
                // generic server error alert.
                case ErrorCode.Unauthorized:
                case ErrorCode.CameraMediaNotAvailable:
                default:
                    MvvmCross.Platform.Mvx.Error("\n\n\nUnhandled Error in UpdateCamera() with message : {0}\n\n\n", errorCode);

                    await AlertService.ShowAsync(LocalStrings.GenericServerErrorMessageTitle,
                        LocalStrings.GenericServerErrorMessage, LocalStrings.GenericOK);
                    break;
            }
        }

        #endregion

        #region Activity Feed

        /// <summary>
        /// Builds one section per distinct calendar date of LogTime; only the last section
        /// enumerated is given the trailing loading or last-entry row.
        /// </summary>
        private ActivityFeedMenuViewModel CreateMenu(List<LogDataList> logs)
        {
            // Create and add sections to menu
            var menuViewModel = new ActivityFeedMenuViewModel();

            var groupedLogs = logs.GroupBy(it => DateTime.Parse(it.LogTime).Date)
                .ToDictionary(it => it.Key, it => it.ToList());

            var counter = 0;
            foreach (var item in groupedLogs)
            {
                // For three dates, only the section at counter 2 is the last one.
                bool isLastSection = counter == groupedLogs.Count - 1;
                menuViewModel.GroupedList.Add(CreateMenuCollectionSet(CreateHeaderLabel(item.Key), item.Value, isLastSection));
                counter++;
            }

            return menuViewModel;
        }

        private ActivityFeedMenuViewModel.SectionGroup CreateMenuCollectionSet(string caption, List<LogDataList> logs, bool lastSection)
        {
            var items = new List<ActivityFeedItemViewModel>();

            foreach (var it in logs)
            {
                items.Add(new ActivityFeedItemViewModel(it));
            }

            // Depends on _loadedLastPage being set before CreateMenu runs: more pages add a
            // loading row, otherwise a last-entry row is added.
            if (lastSection && !_loadedLastPage)
            {
                // Add the last cell to the linked content
                items.Add(new ActivityFeedItemViewModel()
                {
                    MessageText = LocalStrings.GenericLoadingMessage,
                    MessageTimeText = string.Empty,
                    IsLoadingItem = true
                });
            }
            else if (lastSection && _loadedLastPage)
            {
                // Add the last cell to the linked content
                items.Add(new ActivityFeedItemViewModel()
                {
                    MessageText = LocalStrings.ActivityFeedLastEntry,
                    MessageTimeText = string.Empty,
                    IsLastItem = true
                });
            }

            return new ActivityFeedMenuViewModel.SectionGroup(caption, items);
        }

        /// <summary>
        /// Labels today's and yesterday's dates by name and others by date; four days ago on 10 May
        /// gives "06/05/…" in the dd/MM/yyyy pattern.
        /// </summary>
        private string CreateHeaderLabel(DateTime dateTime)
        {
            if (dateTime.Date == DateTime.Today)
            {
                return LocalStrings.RightMenuHeaderToday;
            }

            if (dateTime.Date == DateTime.Today.AddDays(-1))
            {
                return LocalStrings.RightMenuHeaderYesterday;
            }

            return dateTime.ToString("dd/MM/yyyy");
        }

        /// <summary>
        /// Marks the refresh as pending, shows the communicating text on the reused row and puts
        /// the "Just Now" section first in the menu.
        /// </summary>
        private void AddRefreshLoadingActivityFeedItem()
        {
            _shouldShowRefreshErrorCell = true;

            if (_refreshLoadingActivityFeedItem == null)
            {
                _refreshLoadingActivityFeedItem = new ActivityFeedItemViewModel();
            }

            ChangeRefreshLoadingActivityFeedItemText(LocalStrings.ActivityFeedCommWithPanel);
            _refreshLoadingActivityFeedItem.IsLoadingItem = true;

            var itemList = new List<ActivityFeedItemViewModel>();

            // Insert at the start of the "Just Now" section
            itemList.Add(_refreshLoadingActivityFeedItem);

            // The section is built once; later calls reuse it, and it still holds the same reused
            // row.
            _refreshLoadingActivityFeedSection ??= new ActivityFeedMenuViewModel.SectionGroup(LocalStrings.TimeJustNow, itemList);

            // Covers the window after ReloadActivityFeed has set the list to null.
            ActivityFeedItems ??= new ActivityFeedMenuViewModel();
            ActivityFeedItems.GroupedList.Insert(0, _refreshLoadingActivityFeedSection);
            ActivityFeedItems = ActivityFeedItems;
        }

        /// <summary>
        /// Requires _refreshLoadingActivityFeedItem, which only AddRefreshLoadingActivityFeedItem
        /// creates.
        /// </summary>
        private void ChangeRefreshLoadingActivityFeedItemText(string newText)
        {
            _refreshLoadingActivityFeedItem.MessageText = newText;
        }

        /// <summary>
        /// Order matters: clearing IsLoadingItem recomputes HideIcon from IsLastItem, which is
        /// false, so HideIcon is set to true afterwards.
        /// </summary>
        private void ChangeRefreshLoadingActivityFeedToFailed()
        {
            ChangeRefreshLoadingActivityFeedItemText(LocalStrings.ActivityFeedUpdateFailed);
            _refreshLoadingActivityFeedItem.IsLoadingItem = false;
            _refreshLoadingActivityFeedItem.HideIcon = true;
        }

        /// <summary>
        /// Removes the placeholder section if present and always clears the error flag, so the next
        /// rebuild leaves it out.
        /// </summary>
        private void RemoveRefreshLoadingActivityFeedItem()
        {
            if (_refreshLoadingActivityFeedSection != null)
            {
                ActivityFeedItems?.GroupedList.Remove(_refreshLoadingActivityFeedSection);
                ActivityFeedItems = ActivityFeedItems;
            }

            _shouldShowRefreshErrorCell = false;
        }
        #endregion

        #region Commands

        public MvxAsyncCommand ReloadCommand => _reloadCommand ?? (_reloadCommand = new MvxAsyncCommand(ExecuteReloadCommand));

        /// <summary>
        /// While the dashboard is capturing or fetching camera or status data, shows a busy alert
        /// and publishes ActivityFeedUpdateMessage with true after about 500 ms instead of
        /// refreshing.
        /// </summary>
        private async Task ExecuteReloadCommand()
        {
            if (SecurityDashboardViewModel.CheckIfCapturing() || SecurityDashboardViewModel.IsGettingCameraInfo || SecurityDashboardViewModel.IsRetrievingSystemStatus)
            {
                await AlertService.ShowAsync(LocalStrings.SecurityCommandBusyTitle,
                    LocalStrings.SecurityCommandBusyMessage, LocalStrings.GenericOK);

                await Task.Delay(TimeSpan.FromMilliseconds(500)).ContinueWith(e =>
                {
                    MvxMessenger.Publish(new ActivityFeedUpdateMessage(this, true));
                });

                return;
            }

            // IsBusy blocks a second refresh until the current one reports success or failure.
            if (!IsBusy)
            {
                IsBusy = true;
                RefreshRightMenu(true);
            }
        }

        public bool IsBusy
        {
            get => _isBusy;
            // Raises on every assignment, and every assignment of false publishes
            // ActivityFeedUpdateMessage, even when the value did not change.
            set
            {
                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);
                if (!IsBusy)
                {
                    MvxMessenger.Publish(new ActivityFeedUpdateMessage(this, false));
                }
            }
        }
        #endregion

        #region Tracking Methods

        /// <summary>
        /// Records the refresh outcome, using "None" when there is no error code.
        /// </summary>
        private void OnRefreshCommandFinished(ResponseStatus responseStatus, ErrorCode? errorCode, bool success)
        {
            var extraParameters = new Dictionary<string, string>()
            {
                { "Successful", success.ToString() },
                { "Response Status", responseStatus.ToString() },
                { "Error Code", errorCode?.ToString() ?? "None" },
            };

            TrackRightMenuViewEvent("Activity Feed Refresh", extraParameters);
        }

        /// <summary>
        /// Extra parameters are merged into the view defaults and replace any value under the same
        /// key.
        /// </summary>
        private void TrackRightMenuViewEvent(string eventName, Dictionary<string, string> extraParameters = null)
        {
            var parameters = GetRightMenuViewEventParameters();
            if (extraParameters != null)
            {
                foreach (var extraParameter in extraParameters)
                {
                    parameters[extraParameter.Key] = extraParameter.Value;
                }
            }

            AppAnalyticsService.TrackEvent(eventName, parameters);
        }

        private Dictionary<string, string> GetRightMenuViewEventParameters()
        {
            return new Dictionary<string, string>
            {
                {"View", "RightMenu"},
                {"Language", Shared.Values.Language}
            };
        }

        #endregion
    }
}
