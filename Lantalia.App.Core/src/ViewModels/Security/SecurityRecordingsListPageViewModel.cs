/*
 * Backs a page that lists one or more security cameras' recordings, grouped by calendar day with
 * the newest day first. Setting Cameras refreshes the Name title, and setting RecordingsList
 * rebuilds RecordingsMap, whose size decides whether the empty "capture now" view and button
 * appear. Cameras must be assigned before RecordingsList, because that setter reads Cameras.Count.
 * CaptureCurrentCamera shows a placeholder row, asks the single camera to capture, reports
 * failures and then publishes a reload message. CheckForNewCapture polls the facade every ten
 * seconds and raises a local notification once a recording set id appears that was absent from its
 * first snapshot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Honeywell.AppAnalyticsService;
using LocalNotifications.Plugin;
using MvvmCross.Core.ViewModels;
using MvvmCross.Localization;
using Newtonsoft.Json;
using Jallavik.Utilities;
using Lantalia.App.Config;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Resources.LocalStrings;
using static Lantalia.App.Core.Resources.TrackingParams.Shared;
using Lantalia.DataServices.Facades.Interfaces;


namespace Lantalia.App.Core.ViewModels.Security
{
    /// <summary>
    /// Most capture features act only when exactly one camera is shown, and they use Cameras[0].
    /// </summary>
    public class SecurityRecordingsListPageViewModel : BaseAuthenticationViewModel
    {
        private readonly ISecurityCamerasFacade _securityCameraFacade;
        private readonly ILocalNotifier _localNotifier;

	    public SecurityRecordingsListPageViewModel(IBaseIoCContainer baseIoCContainer, ISecurityCamerasFacade securityCamerasFacade, ILocalNotifier localNotifier) : base(baseIoCContainer)
	    {
	    _securityCameraFacade = securityCamerasFacade;
	    _localNotifier = localNotifier;
	    }

        #region Properties

        private int _pageNumber;
        public int PageNumber
        {
            get => _pageNumber;
            set
            {
                _pageNumber = value;
                RaisePropertyChanged(() => PageNumber);
            }
        }

        /// <summary>
        /// UpdateName reads this flag only when Cameras is assigned, so AllCameras should be set
        /// first for Name to match it.
        /// </summary>
        private bool _allCameras = false;
        public bool AllCameras
        {
            get => _allCameras;
            set
            {
                _allCameras = value;
                RaisePropertyChanged(() => AllCameras);
            }
        }

        private List<CameraViewModel> _cameras = null;
        public List<CameraViewModel> Cameras
        {
            get => _cameras;
            set
            {
                _cameras = value;
                // Name is updated, and its change raised, before the Cameras change is raised.
                UpdateName();
                RaisePropertyChanged(() => Cameras);
            }
        }

        private string _name;
        public string Name
        {
            get => _name;
            set
            {
                _name = value;
                RaisePropertyChanged(() => Name);
            }
        }

        private bool _isEditing;
        public bool IsEditing
        {
            get => _isEditing;
            set
            {
                _isEditing = value;

                // Only recordings already in the list get the flag; a list assigned later keeps
                // each item's own IsEditing value.
                if(RecordingsList != null)
                {
                    foreach (RecordingViewModel recording in RecordingsList)
                        recording.IsEditing = _isEditing;
                }

                RaisePropertyChanged(() => IsEditing);
            }
        }

	    private bool _showCaptureView = false;
	    public bool ShowCaptureView
	    {
		    get => _showCaptureView;
		    set
		    {
			    _showCaptureView = value;
			    RaisePropertyChanged(() => ShowCaptureView);
		    }
	    }

	    private bool _showCaptureButton;
	    public bool ShowCaptureButton
	    {
		    get => _showCaptureButton;
		    set
		    {
			    _showCaptureButton = value;
			    RaisePropertyChanged(() => ShowCaptureButton);
		    }
	    }

	    private DateTime _currentDate;
        public DateTime CurrentDate
        {
            get => _currentDate;
            set
            {
                _currentDate = value;
                RaisePropertyChanged(() => CurrentDate);
            }
        }
        
        private List<RecordingViewModel> _recordingsList;

        public List<RecordingViewModel> RecordingsList
        {
            get => _recordingsList;
            set
            {
	            _recordingsList = value;

	            // The placeholder is inserted into the list object that was passed in, not a copy.
	            // For example, one capturing camera with 3 recordings leaves that list with 4
	            // items, the placeholder first and stamped with the current time.
	            if(Cameras.Count == 1 && Cameras[0].IsCapturing)
	            {
		            RecordingViewModel captrue = (RecordingViewModel)MvvmCross.Platform.Mvx.IocConstruct(typeof(RecordingViewModel));
		            captrue.CameraId = Cameras[0].Id;
		            captrue.CameraName = Cameras[0].Name;
		            captrue.DateTime = DateTime.Now;
		            captrue.HasAlert = false;
		            captrue.IsCapturing = true;

		            _recordingsList.Insert(0, captrue);

	            }


	            // The RecordingsList change is raised before RecordingsMap is rebuilt, so handlers
	            // of it still see the previous map.
	            RaisePropertyChanged(() => RecordingsList);

                // Times are truncated to the date, so recordings at morning and evening of one day
                // share a key. Within a day, items keep their list order, and
                // DescendingDateComparer puts the latest day first. An empty list yields an empty
                // map.
                RecordingsMap = new SortedDictionary<DateTime, List<RecordingViewModel>>(_recordingsList.GroupBy(x => new DateTime(x.DateTime.Year, x.DateTime.Month, x.DateTime.Day)).ToDictionary(t => t.Key, t => t.ToList()), new DescendingDateComparer());
            }
        }

        private SortedDictionary<DateTime, List<RecordingViewModel>> _recordingsMap;
        public SortedDictionary<DateTime, List<RecordingViewModel>> RecordingsMap
        {
            get => _recordingsMap;
            set
            {
                _recordingsMap = value;
                // With an empty map and AllCameras false, both the capture view and its button
                // show. With AllCameras true, the view shows without the button.
                ShowCaptureView = _recordingsMap.Count == 0;
                ShowCaptureButton = ShowCaptureView && !AllCameras;
                RaisePropertyChanged(() => RecordingsMap);
            }
        }

	    /// <summary>
	    /// With AllCameras false, the first camera's name is used, which throws if Cameras is an
	    /// empty list.
	    /// </summary>
	    private void UpdateName()
	    {
		    if (Cameras == null)
		    {
			    return;
		    }

		    if (AllCameras)
		    {
			    Name = LocalStrings.SecurityCameraLastAllCamerasTitle;
		    }
		    else
		    {
			    Name = Cameras[0].Name;
		    }
	    }

	    #endregion

	    /// <summary>
	    /// A new command object is created on each read. The capturing check comes first, so the
	    /// placeholder row can be neither marked for deletion nor opened.
	    /// </summary>
	    public IMvxCommand SelectedRecording => new MvxAsyncCommand<RecordingViewModel>(async recording =>
	    {
		    if (recording.IsCapturing)
		    {
			    await AlertService.ShowAsync(LocalStrings
					    .SecurityCameraCannotViewRecordingCapturingTitle,
				    LocalStrings.SecurityCameraCannotViewRecordingCapturingInfo,
				    LocalStrings.GenericOK);
		    }
		    else if (IsEditing)
		    {
			    recording.IsSelectedForDeletion = !recording.IsSelectedForDeletion;
		    }
		    else
		    {
			    TrackSecurityRecordingsListPageViewEvent("Camera Recording Selected",
				    new Dictionary<string, string>
				    {
					    {"CameraId",
						    recording.CameraId.ToString()},
					    {"CameraName", recording.CameraName},
					    {"SetId", recording.SetId.ToString()}
				    });

			    // The whole recording is passed to the detail page as a JSON string, since
			    // navigation parameters here are plain values.
			    NavigationService.Navigate<SecurityRecordingsDetailViewModel>(
				    new SecurityRecordingsDetailViewModel.Parameters
				    {
					    SerialisedRecordingViewModel = JsonConvert.SerializeObject(recording)
				    });
		    }
	    });

	    /// <summary>
	    /// With zero or several cameras the command does nothing.
	    /// </summary>
	    public IMvxCommand CaptureClicked => new MvxCommand(() =>
	    {
		    if (Cameras.Count == 1)
		    {
			    CaptureCurrentCamera();
		    }
	    });

        /// <summary>
        /// The lambda is async, so Execute returns at the first await while polling carries on in
        /// the background.
        /// </summary>
        public IMvxCommand CheckForNewCameraCaptureInBackground => new MvxCommand(async () =>
        {
            if (Cameras.Count == 1)
            {
                await CheckForNewCapture();
            }
        });

        public string SecurityCameraCaptureNowTitle => LocalStrings.SecurityCameraCaptureNowTitle;
	    public string SecurityCameraNoCaptures => LocalStrings.SecurityCameraNoCaptures;


	    /// <summary>
	    /// The method is async void, so callers cannot await it or catch its exceptions.
	    /// </summary>
	    public async void CaptureCurrentCamera()
	    {
		   // The location id is read before any await, so an UNAUTHORIZED result invalidates the
		   // session of the location that was current when the capture began.
		   string locationId = LocationSettings.CurrentLocationID;
	       ShowCaptureButton = false;
	       CameraViewModel camera = Cameras[0];


	       RecordingViewModel capture = (RecordingViewModel)MvvmCross.Platform.Mvx.IocConstruct(typeof(RecordingViewModel));
	       capture.CameraId = camera.Id;
	       capture.CameraName = camera.Name;
	       capture.DateTime = DateTime.Now;
	       capture.HasAlert = false;
	       capture.IsCapturing = true;

	       // Replacing the list with the placeholder alone makes RecordingsMap non-empty, which
	       // hides the empty capture view.
	       RecordingsList = new List<RecordingViewModel>(new []{capture});

		   Honeywell.DataServices.Common.Facades.Models.ResponseBase captureResponse = await camera.Capture();

		   if (captureResponse.Status == Honeywell.DataServices.Common.Facades.Models.ResponseStatus.Error)
		   {
		       // Only the first error entry's code is examined.
		       switch (captureResponse.ErrorResponse[0].Code)
		       {
			       case Honeywell.DataServices.Common.Facades.Models.ErrorCode.CAPBusy:
						await AlertService.ShowAsync(LocalStrings.SecurityCameraCaptureFailedTitle, LocalStrings.SecurityCameraCaptureBusyMessage, LocalStrings.GenericOK);
						break;
			       case Honeywell.DataServices.Common.Facades.Models.ErrorCode.TimedOut:
						await AlertService.ShowAsync(LocalStrings.SecurityCameraCaptureFailedTitle, LocalStrings.SecurityCameraCaptureTimedOutInfo, LocalStrings.GenericOK);
						break;
			       // No alert is shown here; the session is dropped and SessionInvalidMessage is
			       // published for other listeners to handle.
			       case Honeywell.DataServices.Common.Facades.Models.ErrorCode.UNAUTHORIZED:
				       SecuritySessionManagerService.Instance.InvalidateSession(locationId);
					   MvxMessenger.Publish(new SessionInvalidMessage(this));
					   break;
			       case Honeywell.DataServices.Common.Facades.Models.ErrorCode.CancelPolling:
				       MvvmCross.Platform.Mvx.Error("\n\n\nCapture Polling Cancelled\n\n\n");
				       break;
			       default:
				       MvvmCross.Platform.Mvx.Error("\n\n\nUnhandled Error in CaptureCurrentCamera() with message : {0}\n\n\n", captureResponse.ErrorResponse[0].Code);
						await AlertService.ShowAsync(LocalStrings.SecurityCameraCaptureFailedTitle, LocalStrings.SecurityCameraCaptureFailedInfo, LocalStrings.GenericOK);
		                break;
		       }
		   }

           // The reload message is published after every outcome, success or any error code.
           MvxMessenger.Publish(new ReloadCameraRecordingsMessage(this));
	    }

	    /// <summary>
	    /// Polls the camera's recordings, for up to 10 minutes, until a new set appears, then raises a
	    /// local notification.
	    /// The network activity indicator is shown while polling.
	    /// </summary>
	    public async Task CheckForNewCapture()
        {
	        // At least one camera must be present, because Cameras[0] is taken without a check.
	        CameraViewModel camera = Cameras[0];
	        string locationId = LocationSettings.CurrentLocationID;
			string currentLocationSecurityUserId = CoreConfigSettings.CurrentLocationSecurityUserId;

	        // Every tuple gets the same timeOfCheck, and only Item1, the set id, is compared
	        // later.
	        List<Tuple<int,DateTime>> initialRecordings = new List<Tuple<int, DateTime>>();

	        DateTime timeOfCheck = DateTime.Now;

	        // Each request asks for the whole window, from two hours before timeOfCheck up to dateTo.
	        Task<Honeywell.DataServices.Common.Facades.Models.ResponseData<Honeywell.DataServices.Tc.Facade.Models.Cameras.Response.CameraRecordingsResponse>> GetRecordings(DateTime dateTo) =>
		        _securityCameraFacade.GetIndividualCameraRecordings(
		            new Honeywell.DataServices.Tc.Facade.Models.Cameras.Request.CameraRecordingsRequest()
		            {
			            AccessToken = CoreConfigSettings.CurrentLocationSecurityAccessTokenInMemory,
						DeviceId = camera.Id,
			            DateFrom = timeOfCheck.AddHours(-2),		 //timezones returned may not be accurate so extending polling to cover 2hrs
			            DateTo = dateTo
		            });

	        // If this first request fails or returns no content, the snapshot stays empty, and any
	        // later OK response with at least one recording counts as a new capture.
	        var initialResponse = await GetRecordings(timeOfCheck);
	        if (initialResponse != null && initialResponse.Status == Honeywell.DataServices.Common.Facades.Models.ResponseStatus.OK && initialResponse.Content != null)
		        initialRecordings.AddRange(initialResponse.Content.CameraRecordings.Select(rec => new Tuple<int, DateTime>(rec.SetId, timeOfCheck)));

	        // The indicator is turned on only after the initial snapshot is fetched.
	        NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, true, false);
            bool captureDetected = false;
            // The loop ends when a capture is detected, on UNAUTHORIZED, or after 10 minutes, as
            // the capture service's polling does. A null response, NoRecordingsFound and other
            // errors all lead to another poll.
            while (!captureDetected && (DateTime.Now - timeOfCheck).TotalMinutes <= 10)
            {
	           // Each poll asks again for the whole window, up to the current time.
	           var response = await GetRecordings(DateTime.Now);

               if (response != null)
               {
                   if (response.Status == Honeywell.DataServices.Common.Facades.Models.ResponseStatus.OK)
                   {
					    // Counts are compared first. Example: the snapshot holds 3 sets, so a poll
					    // returning 3 is skipped even if the ids differ, while a poll returning 4
					    // is checked for ids.
					    if (response.Content != null && response.Content.CameraRecordings.Count != initialRecordings.Count)
					    {
						    // Despite its name, this is true when some returned set id is missing
						    // from the snapshot.
						    bool recordingSetHasAMatch = response.Content.CameraRecordings.Any(upRec => initialRecordings.All(rec => rec.Item1 != upRec.SetId));

		                   if (recordingSetHasAMatch)
		                   {
			                   //we have found a new capture so show notification, break from loop and send 
			                   captureDetected = true;
						       break;
		                   }
					    }
                   }
                   else if (response.Status == Honeywell.DataServices.Common.Facades.Models.ResponseStatus.Error)
                   {
                       //in the case of timout with no captures 
                       if (response.ErrorResponse[0].Code == Honeywell.DataServices.Common.Facades.Models.ErrorCode.NoRecordingsFound)
                       {
                           // do nothing as expected if no caputes happen while polling
	                   }
                       else if (response.ErrorResponse[0].Code == Honeywell.DataServices.Common.Facades.Models.ErrorCode.UNAUTHORIZED)
                       {
		                   //token is invalid
		                   break;
	                   }
                   }
               }

               // A ten-second wait within a ten-minute window allows roughly 60 polls at most. No
               // wait follows a detected capture.
               if(!captureDetected)
                    await Task.Delay(10000);
            }

            //only publish a message if we come out of the capture checking loop due to a successful capture
            if(captureDetected)
                InvokeOnMainThread(() =>
                {

	                // The notification uses a fixed id and is scheduled one second ahead, and it
	                // is built on the main thread.
	                LocalNotification localNotification = new LocalNotification
	                {
		                Title = LocalStrings.LocalNotificationCaptureCompleteHeader,
		                Text = string.Format(LocalStrings.LocalNotificationCaptureCompleteBody, camera.Name),
		                Id = AppConstants.CameraCaptureRecordingNotificationId,
		                NotifyTime = DateTime.Now.AddMilliseconds(1000)
	                };
                    _localNotifier.Notify(localNotification);

                });



            // The indicator is turned off after every loop exit: detection, UNAUTHORIZED, or
            // timeout.
            NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, false, false);
        }

        #region TRACKING
        /// <summary>
        /// Extra parameters overwrite base parameters that share a key.
        /// </summary>
        private void TrackSecurityRecordingsListPageViewEvent(string eventName, Dictionary<string, string> extraParameters = null)
        {
            var parameters = GetSecurityRecordingsListPageViewEventParameters();

            if (extraParameters != null)
            {
                foreach (var kvp in extraParameters)
                {
                    parameters[kvp.Key] = kvp.Value;
                }
            }

            AppAnalyticsService.TrackEvent(eventName, parameters);
        }

        /// <summary>
        /// A fresh dictionary is built on each call, so adding extra parameters never changes a
        /// shared instance.
        /// </summary>
        private Dictionary<string, string> GetSecurityRecordingsListPageViewEventParameters()
        {
	        return new Dictionary<string, string>
	        {
		        {"View", "SecurityRecordingsListPage"},
		        {"Language", Values.Language}
            };
        }

	    #endregion

	    /// <summary>
	    /// Reverses the default order so that RecordingsMap lists later dates first.
	    /// </summary>
	    private class DescendingDateComparer : IComparer<DateTime>
	    {
		    public int Compare(DateTime x, DateTime y)
		    {
			    int result = Comparer<DateTime>.Default.Compare(x, y);
			    // Negating the default result swaps the order, so a later date sorts before an
			    // earlier one.
			    return 0 - result; // (reversed)
		    }
	    }
    }
}
