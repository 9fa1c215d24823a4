/*
 * Drives a screen that lists security camera recordings as swipeable pages: page 0 holds every
 * camera's recordings and each later page holds one camera's recordings. Init rebuilds the camera
 * list from JSON and starts SetupCameras in the background. SetupCameras loads recordings through
 * RecordingsCacheService, GetRecordingSetsFromRecordings groups them into pages, and
 * UpdateCurrentCameraPage picks the page to show. Edit mode, select-all and delete act on
 * CurrentRecordingListPage. IsLoading, IsEditing, IsCalendarOpen and IsCalendarEnabled feed one
 * another's setters and the computed button texts, so change notifications are raised by hand
 * whenever a dependency changes. Messenger tokens stay subscribed until CloseThis releases them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Honeywell.DataServices.Common.Facades.Models;
using Honeywell.DataServices.Tc.Facade.Models.Cameras.Request;
using Honeywell.DataServices.Tc.Facade.Models.Cameras.Response;
using Honeywell.DataServices.Tc.Facade.Models.General;
using Newtonsoft.Json;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Resources.LocalStrings;
using Lantalia.App.Core.Services;
using Lantalia.DataServices.Facades.Interfaces;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Platform;
using Jallavik.Plugins.Hud;
using static Lantalia.App.Core.Resources.TrackingParams.Shared;

namespace Lantalia.App.Core.ViewModels.Security
{
    public class SecurityRecordingsListViewModel : BaseAuthenticationViewModel
    {
        /// <summary>
        /// Navigation arguments for Init; SerializedCameras must be a JSON array that deserializes
        /// to a list of CameraViewModel.
        /// </summary>
        public class Parameters
        {
            public int StartCameraId { get; set; }
            public int CapturingCameraId { get; set; }
            /// <summary>
            /// Init dereferences the deserialized list, so a null result here would throw there.
            /// </summary>
            public string SerializedCameras { get; set; }
        }

        /// <summary>
        /// Used only by DeleteSelectedRecordings; loading goes through RecordingsCacheService
        /// instead.
        /// </summary>
        private readonly ISecurityCamerasFacade _securityCamerasFacade;
        /// <summary>
        /// The three tokens hold the messenger subscriptions made in the constructor; CloseThis
        /// unsubscribes, disposes and nulls each one.
        /// </summary>
        private MvxSubscriptionToken _reloadRecordingListToken = null;
        private MvxSubscriptionToken _cameraCapturingChangedToken = null;
        private MvxSubscriptionToken _deletionSelectionChangedToken = null;

        /// <summary>
        /// Interval for the timer that re-raises DateRefreshed; it is both the delay before the
        /// first tick and the period between ticks.
        /// </summary>
        private static TimeSpan _timeBetweenRefreshTextUpdates = TimeSpan.FromSeconds(30);
        /// <summary>
        /// Null whenever no timer is running; RecordingsListVisibility creates and disposes it.
        /// </summary>
        private Timer _refreshTextTimer;

        public SecurityRecordingsListViewModel(
            IBaseIoCContainer baseIoCContainer,
            ISecurityCamerasFacade securityCamerasFacade) : base(baseIoCContainer)
        {
            _securityCamerasFacade = securityCamerasFacade;
            // The three handlers run on the main thread because they change bound properties.
            _reloadRecordingListToken = MvxMessenger.SubscribeOnMainThread<ReloadCameraRecordingsMessage>(ReloadRecordings);
            _cameraCapturingChangedToken = MvxMessenger.SubscribeOnMainThread<CameraCapturingChangedMessage>(CameraCapturingChanged);
            _deletionSelectionChangedToken = MvxMessenger.SubscribeOnMainThread<DeletionSelectionChangedMessage>(DeletionSelectionChanged);
            DateRefreshed = DateTime.Now;
            // Starting in the loading state also sets IsCalendarEnabled to false through the
            // IsLoading setter, so the calendar stays unusable until the first load ends.
            IsLoading = true;
        }

        /// <summary>
        /// Expected before any load: SetupCameras and the page-building code read Cameras, and
        /// SetupCameras reads StartCameraId on its first run.
        /// </summary>
        public void Init(Parameters parameters)
        {
            StartCameraId = parameters.StartCameraId;
            CapturingCameraId = parameters.CapturingCameraId;
            var deserialisedCameras = JsonConvert.DeserializeObject<List<CameraViewModel>>(parameters.SerializedCameras);
            // Each camera becomes a fresh container-built CameraViewModel with the listed fields
            // copied across from the deserialized copy.
            Cameras = deserialisedCameras.Select(c =>
            {
                var camera = Mvx.IocConstruct<CameraViewModel>();

                camera.Id = c.Id;
                camera.Serial = c.Serial;
                camera.Name = c.Name;
                camera.LocalImagePath = c.LocalImagePath;
                camera.ImageName = c.ImageName;
                camera.LastActivity = c.LastActivity;
                camera.IsCapturing = c.IsCapturing;
                camera.ImageGeneratedByAlert = c.ImageGeneratedByAlert;

                camera.HasRecordings = c.HasRecordings;
                camera.CurrentRecordingDate = c.CurrentRecordingDate;
                camera.IsEnabled = c.IsEnabled;
                camera.IsAddCameraCell = c.IsAddCameraCell;
                camera.ShouldHideCaptureButton =  c.ShouldHideCaptureButton;
                camera.BorderType = c.BorderType;
                return camera;
            }).ToList();
            // SetupCameras is async void, so this Task completes as soon as SetupCameras reaches
            // its first await, not when the load finishes.
            Task.Run(() => {
                SetupCameras(true);
            });
        }

        /// <summary>
        /// Repeated calls while a timer exists do nothing, so at most one timer runs at a time.
        /// </summary>
        public void PollForRefreshTextUpdate()
        {
            if (_refreshTextTimer == null)
            {
                _refreshTextTimer = new Timer(UpdateRefreshtext, this, _timeBetweenRefreshTextUpdates, _timeBetweenRefreshTextUpdates);
            }
        }

        /// <summary>
        /// Hiding the list stops the timer and nulls it, so the next visible call builds a new one
        /// and the first tick comes a full interval after that.
        /// </summary>
        public void RecordingsListVisibility(bool isVisible)
        {
            if (isVisible)
            {
                PollForRefreshTextUpdate();
            }
            else
            {
                if (_refreshTextTimer != null)
                {
                    _refreshTextTimer.Dispose();
                    _refreshTextTimer = null;
                }
            }
        }

        /// <summary>
        /// Shared by the first load (firstRun true) and every reload; IsLoading is false once it
        /// returns, whatever the response status.
        /// </summary>
        public async void SetupCameras(bool firstRun = false)
        {
            // The cache service takes only Id, Name and last activity for each camera; the other
            // camera fields are not passed.
            List<Honeywell.DataServices.Tc.Facade.Models.Cameras.Models.Camera> camerasList = Cameras.Select(
                camera =>
                {
                    return new Honeywell.DataServices.Tc.Facade.Models.Cameras.Models.Camera()
                    {
                        Id = camera.Id,
                        Name = camera.Name,
                        LastActivityDate = camera.LastActivity,
                    };
                }).ToList();

            var locationId = LocationSettings.CurrentLocationID;
            var userId = CoreConfigSettings.CurrentLocationSecurityUserId;
   
            var response = await RecordingsCacheService.GetLastThreeMonthsOfRecordings(locationId, userId, camerasList);

            if (response.Status == ResponseStatus.Success)
            {
                if (firstRun)
                {
                    // Page 0 is the all-cameras page, so camera i sits on page i + 1. With cameras
                    // whose Ids are 7, 12 and 15 and StartCameraId 12, FindIndex gives 1 and both
                    // pages become 2. An unknown Id gives -1, which falls back to page 0.
                    MostRecentPage = StartPage = Cameras.FindIndex(x => x.Id == StartCameraId) + 1;
                }

                if (response.Content != null)
                {
                    GetRecordingSetsFromRecordings(response.Content.CameraRecordings);
                }
                else
                {
                    // A success with no content still builds the all page plus one empty page per
                    // camera, so UpdateCurrentCameraPage always has a page to index.
                    GetRecordingSetsFromRecordings(new List<Honeywell.DataServices.Tc.Facade.Models.Cameras.Models.CameraRecording>());
                }

                // On reloads firstRun is false, so MostRecentPage keeps its prior value and the
                // same page index is shown again.
                UpdateCurrentCameraPage();
                DateRefreshed = DateTime.Now;
            }

            if (response.Status == ResponseStatus.Error)
            {
                // Reads the first error entry directly, so an error response needs at least one
                // entry in ErrorResponse.
                switch (response.ErrorResponse[0].Code)
                {
                    case ErrorCode.WEB_API_TIMEOUT:
                        await AlertService.ShowAsync(LocalStrings.GenericServerErrorMessageTitle, LocalStrings.GenericServiceTimeOutMessage, LocalStrings.GenericOK);
                        CloseThis();
                        break;
                    // An expired subscription invalidates the stored session and broadcasts
                    // SessionInvalidMessage instead of showing an alert; this screen is not closed
                    // here.
                    case ErrorCode.SubscriptionExpiry:
                        SecuritySessionManagerService.Instance.InvalidateSession(locationId);
                        MvxMessenger.Publish(new SessionInvalidMessage(this));
                        break;
                    default:
                        await AlertService.ShowAsync(LocalStrings.GenericServerErrorMessageTitle, LocalStrings.GenericServerErrorMessage, LocalStrings.GenericOK);
                        CloseThis();
                        break;
                }

                // After any error, each camera stops polling its capture status.
                if (Cameras != null)
                {
                    foreach (CameraViewModel camera in Cameras)
                    {
                        camera.CancelPollForCaptureStatus();
                    }
                }
            }

            // Setting IsLoading to false also sets IsCalendarEnabled to true, which overrides the
            // false value that the CurrentRecordingListPage setter gave an empty page.
            IsLoading = false;

            // Puts the calendar back into the disabled state for an empty current page after the
            // IsLoading setter re-enabled it.
            if (CurrentRecordingListPage != null && CurrentRecordingListPage.RecordingsList != null && !CurrentRecordingListPage.RecordingsList.Any())
            {
                IsCalendarEnabled = false;
            }
        }

        /// <summary>
        /// Each read of Close builds a new command object.
        /// </summary>
        public ICommand Close => new MvxCommand(() =>
        {
            CloseThis();
        });

        /// <summary>
        /// Shows one of four texts: nothing while loading, the calendar month while the calendar is
        /// enabled, the no-captures text for an empty page, and otherwise the count of recordings
        /// selected for deletion.
        /// </summary>
        public string CalendarButtonText
        {
            get
            {
                if (IsLoading)
                {
                    return string.Empty;
                }
                else
                {
                    if (IsCalendarEnabled)
                    {
                        // Abbreviated month and four-digit year from the current culture,
                        // upper-cased.
                        return _calendarDate.ToString("MMM yyyy").ToUpper();
                    }
                    else
                    {
                        int selectedRecordingCount = 0;

                        if (CurrentRecordingListPage != null && CurrentRecordingListPage.RecordingsList != null)
                        {
                            if (!CurrentRecordingListPage.RecordingsList.Any())
                            {
                                return LocalStrings.SecurityCameraNoCaptures;
                            }

                            selectedRecordingCount = CurrentRecordingListPage.RecordingsList.Count(x => x.IsSelectedForDeletion);
                        }

                        // With no current page or no list, the count stays 0 and the
                        // selected-count text is still shown.
                        return string.Format(LocalStrings.GenericSelectedCount, selectedRecordingCount);
                    }
                }
            }
        }

        /// <summary>
        /// Calling this again is harmless for the subscriptions, because nulled tokens are skipped,
        /// but each call asks navigation to close the view model.
        /// </summary>
        protected void CloseThis()
        {
            if (_reloadRecordingListToken != null)
            {
                MvxMessenger.Unsubscribe<ReloadCameraRecordingsMessage>(_reloadRecordingListToken);
                _reloadRecordingListToken.Dispose();
                _reloadRecordingListToken = null;
            }

            if (_cameraCapturingChangedToken != null)
            {
                MvxMessenger.Unsubscribe<CameraCapturingChangedMessage>(_cameraCapturingChangedToken);
                _cameraCapturingChangedToken.Dispose();
                _cameraCapturingChangedToken = null;
            }

            if (_deletionSelectionChangedToken != null)
            {
                MvxMessenger.Unsubscribe<DeletionSelectionChangedMessage>(_deletionSelectionChangedToken);
                _deletionSelectionChangedToken.Dispose();
                _deletionSelectionChangedToken = null;
            }

            NavigationService.Close(this);
        }

        /// <summary>
        /// Editing mode is left first, so no selection survives into the reloaded pages.
        /// </summary>
        private void ReloadRecordings(ReloadCameraRecordingsMessage obj)
        {
            IsEditing = false;
            ExecuteReloadCommand();
        }

        /// <summary>
        /// Updates the matching camera and, when the camera that was capturing stops, sets
        /// CapturingCameraId to -1 to mean that no camera is capturing.
        /// </summary>
        private void CameraCapturingChanged(CameraCapturingChangedMessage message)
        {
            if (Cameras != null)
            {
                foreach (var camera in Cameras)
                {
                    if (camera.Id == message.CameraId)
                    {
                        camera.IsCapturing = message.IsCapturing;

                        if (!message.IsCapturing && CapturingCameraId == message.CameraId)
                        {
                            CapturingCameraId = -1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// These three properties are computed from the IsSelectedForDeletion flags, so they must
        /// be re-raised each time a selection changes.
        /// </summary>
        private void DeletionSelectionChanged(DeletionSelectionChangedMessage message)
        {
            RaisePropertyChanged(() => SelectAllButtonText);
            RaisePropertyChanged(() => CalendarButtonText);
            RaisePropertyChanged(() => IsDeleteButtonEnabled);
        }

        /// <summary>
        /// Runs on a timer thread, not the main thread; it only raises the change notice so
        /// bindings read DateRefreshed again.
        /// </summary>
        private void UpdateRefreshtext(object state)
        {
            RaisePropertyChanged(() => DateRefreshed);
        }

        private MvxCommand _reloadCommand;
        public MvxCommand ReloadCommand
        {
            get
            {
                // Built lazily and cached, so every read returns the same command instance.
                return _reloadCommand ?? (_reloadCommand = new MvxCommand(ExecuteReloadCommand));
            }
        }

        /// <summary>
        /// The IsLoading check drops any reload that arrives while a load is running. IsLoading is
        /// set before the background task starts, so a second call in the meantime is ignored too,
        /// and SetupCameras clears the flag when it ends.
        /// </summary>
        private void ExecuteReloadCommand()
        {
            if (!IsLoading)
            {
                IsLoading = true;

                Task.Run(() =>
                {
                    SetupCameras(false);
                });

                // Reads CurrentRecordingListPage and its RecordingsList, so the event is only
                // tracked once a page has been set by an earlier successful load.
                if (CurrentRecordingListPage != null && CurrentRecordingListPage.RecordingsList != null)
                {
                    var eventParams = new Dictionary<string, string>
                    {
                        { "CameraName", CurrentRecordingListPage.Name },
                        { "No. of Recordings", CurrentRecordingListPage.RecordingsList.Count.ToString()}
                    };

                    TrackSecurityRecordingsListViewEvent("Refresh Recording List", eventParams);
                }
            }
        }

        /// <summary>
        /// Starts at the current time; only the CalendarDate setter changes it afterwards.
        /// </summary>
        private DateTime _calendarDate = DateTime.Now;

        public DateTime CalendarDate
        {
            get { return _calendarDate; }
            set
            {
                _calendarDate = value;
                RaisePropertyChanged(() => CalendarDate);
                RaisePropertyChanged(() => CalendarButtonText);
            }
        }

        /// <summary>
        /// Copied to every page through the IsEditing setter, so the pages and this view model
        /// agree on edit mode.
        /// </summary>
        private bool _isEditing;

        public bool IsEditing
        {
            get { return _isEditing; }
            set
            {
                // Pages built later by GetRecordingSetsFromRecordings do not get this value from
                // here; only the pages that exist at the moment of the set are updated.
                _isEditing = value;

                if (SecurityRecordingsListPages != null)
                    foreach (var page in SecurityRecordingsListPages)
                    {
                        page.IsEditing = _isEditing;
                    }

                RaisePropertyChanged(() => IsEditing);
                RaisePropertyChanged(() => IsPagingEnabled);

                var eventName = value ? "Edit Recording List Selected" : "Edit Recording List Cancelled";
                // An analytics event is tracked on every assignment, including assignments that do
                // not change the value, such as the one in ReloadRecordings.
                TrackSecurityRecordingsListViewEvent(eventName);
            }
        }

        /// <summary>
        /// The calendar is disabled while editing, which switches CalendarButtonText from the month
        /// to the selected-count text.
        /// </summary>
        public IMvxCommand EditClickCommand =>
            new MvxCommand(() =>
            {
                IsEditing = !IsEditing;
                IsCalendarEnabled = !IsEditing;
            });

        /// <summary>
        /// Enumerable.All is true for an empty list, so an empty page shows the deselect-all label.
        /// </summary>
        public string SelectAllButtonText
        {
            get
            {
                if (CurrentRecordingListPage != null && CurrentRecordingListPage.RecordingsList != null)
                {
                    var all = CurrentRecordingListPage.RecordingsList.All(x => x.IsSelectedForDeletion);

                    if (all)
                        return LocalStrings.GenericDeselectAll.ToUpper();
                }

                return LocalStrings.GenericSelectAll.ToUpper();
            }
        }

        /// <summary>
        /// Selects everything when at least one recording is unselected and otherwise clears every
        /// selection. For example, with three recordings of which two are selected, Any finds the
        /// third, so all three become selected.
        /// </summary>
        public IMvxCommand SelectAllClickCommand =>
            new MvxCommand(() =>
            {
                if (CurrentRecordingListPage != null && CurrentRecordingListPage.RecordingsList != null)
                {
                    var selectAll = CurrentRecordingListPage.RecordingsList.Any(x => !x.IsSelectedForDeletion);

                    foreach (var recording in CurrentRecordingListPage.RecordingsList)
                    {
                        recording.IsSelectedForDeletion = selectAll;
                    }

                    var eventName = selectAll ? "Select All Recordings" : "De-Select All Recordings";

                    var eventParams = new Dictionary<string, string>
                    {
                        { "CameraName", CurrentRecordingListPage.Name },
                        { "No. of Recordings", CurrentRecordingListPage.RecordingsList.Count.ToString()}
                    };

                    TrackSecurityRecordingsListViewEvent(eventName, eventParams);
                }
            });

        public string DeleteButtonText
        {
            get
            {
                return LocalStrings.GenericDelete.ToUpper();
            }
        }


        /// <summary>
        /// The delete runs only if the user confirms the OK/Cancel alert; DeleteSelectedRecordings
        /// is passed as the OK callback.
        /// </summary>
        public IMvxCommand DeleteClickCommand =>
            new MvxCommand(() =>
            {
                Alert.ShowOkCancel(LocalStrings.SecurityDeleteRecordingsTitle,
                                   LocalStrings.SecurityDeleteRecordingsMessage,
                                   DeleteSelectedRecordings);
            });

        /// <summary>
        /// Sends the selected set ids to the facade, then leaves edit mode, clears the recordings
        /// cache and starts a reload before it reports the outcome.
        /// </summary>
        private async void DeleteSelectedRecordings()
        {
            // Gather selected recordings
            var recordingsToBeDeleted = new List<int>();

            foreach (var recording in CurrentRecordingListPage.RecordingsList)
            {
                if (recording.IsSelectedForDeletion)
                {
                    recordingsToBeDeleted.Add(recording.SetId);
                }
            }

            // Nothing is sent and no HUD is shown when no recording is selected or the stored
            // session for the current location is no longer valid.
            if (!recordingsToBeDeleted.Any() || !SecuritySessionManagerService.Instance.IsSessionValid(LocationSettings.CurrentLocationID))
            {
                return;
            }

            Hud.Show(LocalStrings.GenericProcessing);

            var result = await _securityCamerasFacade.DeleteRecordings(new CameraDeleteRecordingsRequest
            {
                UserId = CoreConfigSettings.UserId,
                AccessToken = CoreConfigSettings.CurrentLocationSecurityAccessTokenInMemory,
                SetIds = recordingsToBeDeleted
            });

            // Flips edit mode rather than setting it to false; the delete button is reached in
            // edit mode, so this normally turns editing off and re-enables the calendar.
            IsEditing = !IsEditing;
            IsCalendarEnabled = !IsEditing;

            // Clearing the cache first means the reload that follows fetches fresh recordings
            // instead of returning the deleted ones.
            RecordingsCacheService.ClearRecordings();
            ExecuteReloadCommand();

            if (result.Status == ResponseStatus.Success)
            {
                // A successful call can still report a partial delete through
                // AllRecordingsDeleted; that case gets the same failure HUD and alert as an error
                // response.
                if (!result.Content.AllRecordingsDeleted)
                {
                    Hud.Dismiss(LocalStrings.GenericFailed, DismissType.Error);
                    await AlertService.ShowAsync(LocalStrings.SecurityDeleteRecordingsErrorTitle, LocalStrings.SecurityDeleteRecordingsErrorMessage, LocalStrings.GenericOK);
                }
                else
                {
                    Hud.Dismiss(LocalStrings.GenericSuccess, DismissType.Success);
                }

                // Reached only on success, so result.Content is dereferenced here without a null
                // check.
                OnDeleteRecordingsCommandFinished(
                    noOfRecordings: recordingsToBeDeleted.Count.ToString(),
                    responseStatus: result.Status,
                    errorCode: null,
                    success: result.Content.AllRecordingsDeleted);
            }

            // Errors
            if (result.Status == ResponseStatus.Error)
            {
                Hud.Dismiss(LocalStrings.GenericFailed, DismissType.Error);
                await AlertService.ShowAsync(LocalStrings.SecurityDeleteRecordingsErrorTitle, LocalStrings.SecurityDeleteRecordingsErrorMessage, LocalStrings.GenericOK);

                // The error code is the first entry's code when ErrorResponse has entries and null
                // otherwise, which the analytics show as "None".
                OnDeleteRecordingsCommandFinished(
                    noOfRecordings: recordingsToBeDeleted.Count.ToString(),
                    responseStatus: result.Status,
                    errorCode: result.ErrorResponse?.Any() == true ? result.ErrorResponse[0].Code : (ErrorCode?)null,
                    success: false);
            }
        }

        /// <summary>
        /// The fields below are backed by SetProperty, which raises a change notice only when the
        /// new value differs from the stored one.
        /// </summary>
        private int _startCameraId;

        public int StartCameraId
        {
            get { return _startCameraId; }
            set
            {
                SetProperty(ref _startCameraId, value);
            }
        }

        /// <summary>
        /// Set from Init and set to -1 by CameraCapturingChanged when that camera stops capturing.
        /// </summary>
        private int _capturingCameraId;

        public int CapturingCameraId
        {
            get { return _capturingCameraId; }
            set
            {
                SetProperty(ref _capturingCameraId, value);
            }
        }

        private int _startPage;

        public int StartPage
        {
            get { return _startPage; }
            set
            {
                SetProperty(ref _startPage, value);
            }
        }

        /// <summary>
        /// Index into SecurityRecordingsListPages that UpdateCurrentCameraPage shows; SetupCameras
        /// sets it only on the first run.
        /// </summary>
        private int _mostRecentPage;

        public int MostRecentPage
        {
            get { return _mostRecentPage; }
            set
            {
                SetProperty(ref _mostRecentPage, value);
            }
        }

        private bool _isLoading;

        /// <summary>
        /// Unlike the SetProperty setters, this setter always raises its notices and also forces
        /// IsCalendarEnabled to the opposite of the new value.
        /// </summary>
        public bool IsLoading
        {
            get { return _isLoading; }
            set
            {
                _isLoading = value;
                IsCalendarEnabled = !_isLoading;
                RaisePropertyChanged(() => IsLoading);
                RaisePropertyChanged(() => DisableEditButton);
            }
        }

        /// <summary>
        /// The edit button is off while loading, while the calendar is open, or when the current
        /// page has no recordings; a missing page or list counts as not empty.
        /// </summary>
        public bool DisableEditButton {
            get 
            {
                var checkIsEmptyPage = false;

                if (CurrentRecordingListPage != null && CurrentRecordingListPage.RecordingsList != null){
                    checkIsEmptyPage = !CurrentRecordingListPage.RecordingsList.Any(); 
                }
                return IsLoading || IsCalendarOpen || checkIsEmptyPage; 
            } 
        }

        private DateTime _dateRefreshed;

        public DateTime DateRefreshed
        {
            get { return _dateRefreshed; }
            set
            {
                SetProperty(ref _dateRefreshed, value);
            }
        }

        /// <summary>
        /// Requires MostRecentPage to lie between 0 and the camera count, since the pages list
        /// holds one all page plus one page per camera; any other value throws.
        /// </summary>
        private void UpdateCurrentCameraPage()
        {
            CurrentRecordingListPage = SecurityRecordingsListPages[MostRecentPage];

            if (!CurrentRecordingListPage.RecordingsList.Any())
            {
                // An empty page cannot use the calendar, so an open calendar is closed when the
                // view lands on such a page.
                IsCalendarOpen = false;
            }
        }

        /// <summary>
        /// Rebuilds every page from one flat list of recordings. For cameras with Ids 7, 12 and 15
        /// and recordings for cameras 7, 7 and 15, the pages are all (3 recordings), 7 (2), 12 (0)
        /// and 15 (1).
        /// </summary>
        private void GetRecordingSetsFromRecordings(List<Honeywell.DataServices.Tc.Facade.Models.Cameras.Models.CameraRecording> cameraRecordings)
        {
            // Groups recordings by CameraId; the page order comes from _cameras, not from this
            // dictionary's key order.
            var cameraRecordingList = new SortedDictionary<int, List<Honeywell.DataServices.Tc.Facade.Models.Cameras.Models.CameraRecording>>();

            foreach (Honeywell.DataServices.Tc.Facade.Models.Cameras.Models.CameraRecording record in cameraRecordings)
            {
                if (!cameraRecordingList.ContainsKey(record.CameraId))
                {
                    cameraRecordingList.Add(record.CameraId, new List<Honeywell.DataServices.Tc.Facade.Models.Cameras.Models.CameraRecording>());
                }

                // The key was added just above if missing, so TryGetValue always finds a list
                // here.
                cameraRecordingList.TryGetValue(record.CameraId, out var recordings);
                recordings.Add(record);
            }

            var recordingPages = new List<SecurityRecordingsListPageViewModel>();

            var allPage = Mvx.IocConstruct<SecurityRecordingsListPageViewModel>();
            allPage.AllCameras = true;
            allPage.Cameras = this._cameras;
            // The all page gets every recording, including recordings whose CameraId matches no
            // camera in _cameras; those appear on no other page.
            allPage.RecordingsList = SortRecordingsByDateDescending(ConvertRecordingsToRecordingViewModels(cameraRecordings));
            allPage.PageNumber = 0;

            recordingPages.Add(allPage);

            foreach (var camera in _cameras)
            {
                // A camera with no recordings gets null here, which the conversion turns into an
                // empty list.
                cameraRecordingList.TryGetValue(camera.Id, out var recordings);

                var recordingsListPageViewModel = Mvx.IocConstruct<SecurityRecordingsListPageViewModel>();

                recordingsListPageViewModel.AllCameras = false;
                recordingsListPageViewModel.Cameras = new List<CameraViewModel>
                {
                    camera,
                };
                recordingsListPageViewModel.RecordingsList = SortRecordingsByDateDescending(ConvertRecordingsToRecordingViewModels(recordings));
                // Matches the page-number rule used by SetupCameras: the camera at index i goes to
                // page i + 1.
                recordingsListPageViewModel.PageNumber = 1 + _cameras.IndexOf(camera);

                recordingPages.Add(recordingsListPageViewModel);
            }

            // Replacing the whole list raises one change notice for all pages.
            SecurityRecordingsListPages = recordingPages;
        }

        /// <summary>
        /// Null input gives an empty list. Only the first image of each recording receives the
        /// recording's own image and is marked loaded; the rest start with an empty byte array and
        /// IsLoading true.
        /// </summary>
        private List<RecordingViewModel> ConvertRecordingsToRecordingViewModels(List<Honeywell.DataServices.Tc.Facade.Models.Cameras.Models.CameraRecording> recordings)
        {
            var result = new List<RecordingViewModel>();

            if (recordings != null)
            {
                foreach (Honeywell.DataServices.Tc.Facade.Models.Cameras.Models.CameraRecording recording in recordings)
                {
                    var ims = new List<CameraImageModel>();

                    if (recording.Images != null)
                    {
                        foreach (var im in recording.Images)
                        {
                            var imageModel = Mvx.IocConstruct<CameraImageModel>();
                            imageModel.Name = im.Name;
                            imageModel.Date = im.Date;
                            imageModel.Image = new byte[0];
                            imageModel.IsLoading = true;

                            ims.Add(imageModel);
                        }
                    }

                    var first = ims.FirstOrDefault();
                    if (first != null)
                    {
                        first.Image = recording.Image;
                        first.IsLoading = false;
                    }

                    var recordingViewModel = Mvx.IocConstruct<RecordingViewModel>();
                    recordingViewModel.SetId = recording.SetId;
                    recordingViewModel.CameraId = recording.CameraId;
                    recordingViewModel.CameraName = recording.CameraName;
                    recordingViewModel.Image = recording.Image;
                    recordingViewModel.DateTime = recording.DateTime;
                    recordingViewModel.HasAlert = recording.GeneratedByAlert;
                    recordingViewModel.Images = ims;

                    result.Add(recordingViewModel);
                }
            }

            return result;
        }

        /// <summary>
        /// Newest recordings come first, and the CurrentRecordingListPage setter depends on that
        /// when it reads index 0 as the latest date.
        /// </summary>
        private List<RecordingViewModel> SortRecordingsByDateDescending(List<RecordingViewModel> recordings)
        {
            if (recordings == null)
            {
                return new List<RecordingViewModel>();
            }

            return recordings.OrderByDescending(r => r.DateTime).ToList();
        }

        private List<CameraViewModel> _cameras;

        public List<CameraViewModel> Cameras
        {
            get { return _cameras; }
            set
            {
                SetProperty(ref _cameras, value);
            }
        }

        private SecurityRecordingsListPageViewModel _currentRecordingListPage;

        public SecurityRecordingsListPageViewModel CurrentRecordingListPage
        {
            get { return _currentRecordingListPage; }
            // The assigned page and its RecordingsList must be non-null, because both are
            // dereferenced before any check.
            set
            {
                _currentRecordingListPage = value;

                if (this._currentRecordingListPage.RecordingsList.Count == 0)
                {
                    // An empty page points its date at the current time and disables the calendar;
                    // otherwise the page date is its newest recording's date and the calendar is
                    // enabled.
                    _currentRecordingListPage.CurrentDate = DateTime.Now;
                    IsCalendarEnabled = false;
                }
                else
                {
                    _currentRecordingListPage.CurrentDate = _currentRecordingListPage.RecordingsList[0].DateTime;
                    IsCalendarEnabled = true;
                }

                RaisePropertyChanged(() => CurrentRecordingListPage);
                // DisableEditButton depends on whether the new page is empty, so it is re-raised
                // with the page itself.
                RaisePropertyChanged(() => DisableEditButton);
            }
        }

        private List<SecurityRecordingsListPageViewModel> _securityRecordingsListPages;

        public List<SecurityRecordingsListPageViewModel> SecurityRecordingsListPages
        {
            get { return _securityRecordingsListPages; }
            set
            {
                SetProperty(ref _securityRecordingsListPages, value);
            }
        }

        private bool _isCalendarEnabled;

        /// <summary>
        /// The value decides whether CalendarButtonText shows the month or the selection text, so
        /// that text is re-raised on every set.
        /// </summary>
        public bool IsCalendarEnabled
        {
            get { return _isCalendarEnabled; }
            set
            {
                _isCalendarEnabled = value;
                RaisePropertyChanged(() => IsCalendarEnabled);
                RaisePropertyChanged(() => CalendarButtonText);
            }
        }

        /// <summary>
        /// Paging between cameras is blocked while editing or while the calendar is open; both
        /// setters re-raise this value.
        /// </summary>
        public bool IsPagingEnabled
        {
            get { return !IsEditing && !IsCalendarOpen; }
        }

        public IMvxCommand ToggleCalendarCommand =>
            new MvxCommand(() => IsCalendarOpen = !IsCalendarOpen);

        private bool _isCalendarOpen;

        /// <summary>
        /// Open state feeds both IsPagingEnabled and DisableEditButton, so all three notices are
        /// raised on every set.
        /// </summary>
        public bool IsCalendarOpen
        {
            get { return _isCalendarOpen; }
            set
            {
                _isCalendarOpen = value;
                RaisePropertyChanged(() => IsCalendarOpen);
                RaisePropertyChanged(() => IsPagingEnabled);
                RaisePropertyChanged(() => DisableEditButton);
            }
        }

        /// <summary>
        /// True only when the current page has at least one recording selected for deletion.
        /// </summary>
        public bool IsDeleteButtonEnabled
        {
            get
            {
                if (CurrentRecordingListPage != null && CurrentRecordingListPage.RecordingsList != null)
                {
                    return CurrentRecordingListPage.RecordingsList.Any(x => x.IsSelectedForDeletion);
                }

                return false;
            }
        }

        public string GenericBack => LocalStrings.GenericBack;

        public string SecurityCameraLastRefreshed => LocalStrings.SecurityCameraLastRefreshed;

        public string SecurityCameraRefreshing => LocalStrings.SecurityCameraRefreshing;

        /// <summary>
        /// Packs the outcome of one delete into the "Delete Recordings" analytics event; a null
        /// error code is written as "None".
        /// </summary>
        private void OnDeleteRecordingsCommandFinished(
            string noOfRecordings,
            ResponseStatus responseStatus,
            ErrorCode? errorCode,
            bool success
        ){
            var eventParams = new Dictionary<string, string>
            {
                { "No. of Recordings", noOfRecordings },
                { "Successful", success.ToString() },
                { "Response Status", responseStatus.ToString() },
                { "Error Code", errorCode?.ToString() ?? "None" }
            };

            TrackSecurityRecordingsListViewEvent("Delete Recordings", eventParams);
        }

        /// <summary>
        /// Starts from the shared base parameters; extra entries are written with the indexer, so a
        /// key already in the base set is replaced instead of throwing.
        /// </summary>
        private void TrackSecurityRecordingsListViewEvent(string eventName, Dictionary<string,string> extraParameters = null)
        {
            var param = GetSecurityRecordingsListViewEventParameters();

            if (extraParameters != null)
            {
                foreach (var e in extraParameters)
                {
                    param[e.Key] = e.Value;
                }
            }
            
            AppAnalyticsService.TrackEvent(eventName, param);
        }

        /// <summary>
        /// Returns a new dictionary on each call, so extras added for one event never carry over to
        /// the next.
        /// </summary>
        private Dictionary<string, string> GetSecurityRecordingsListViewEventParameters()
        {
            return new Dictionary<string, string>
            {
                { "View", "SecurityRecordingsList" },
                { "Language", Values.Language },
            };
        }
    }
}
