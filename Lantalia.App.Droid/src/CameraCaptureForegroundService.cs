/*
 * Foreground service that waits for one security camera to finish a capture. A start intent
 * carries the camera serial; the service fetches that camera and, if found, shows an ongoing
 * notification on the main thread. A timer then polls the camera's recordings every 10 seconds.
 * The service stops itself when a recording appears whose set ID was not known before, when 10
 * minutes have passed, or on certain errors. `_serviceStartedTime` acts as the "already running"
 * flag, and `ClearData` resets it, so a later start intent is accepted again.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using AndroidX.Core.App;
using MvvmCross.Platform;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Lantalia.App.Config;
using Lantalia.App.Core.Resources.LocalStrings;
using Lantalia.App.Core.Services.Config;
using Lantalia.DataServices.Facades.Interfaces;
using Xamarin.Essentials;
using Honeywell.DataServices.Tc.Facade.Models.Cameras.Models;
using Honeywell.DataServices.Tc.Facade.Models.Cameras.Request;
using Honeywell.DataServices.Common.Facades.Models;

namespace Lantalia.App.Droid
{
    /// <summary>
    /// Started-only service: it is driven entirely by the action of each incoming intent, and
    /// binding is not supported.
    /// </summary>
    [Service]
    public class CameraCaptureForegroundService : Service
    {
        /// <summary>
        /// Intent actions understood by `OnStartCommand`; any other action, or a null intent, is
        /// ignored.
        /// </summary>
        public const string ActionStartService = "Lantalia.App.CameraCaptureForegroundService.action.START_SERVICE";
        public const string ActionStopService = "Lantalia.App.CameraCaptureForegroundService.action.STOP_SERVICE";
        /// <summary>
        /// Extra holding the serial of the camera to watch; it is read only on the start action.
        /// </summary>
        public const string ExtraKeyCapturingCameraSerialId = "CapturingCameraSerialId";

        /// <summary>
        /// The same ID is used by `StartForeground` and by the cancel in `OnDestroy`, so both refer
        /// to one notification.
        /// </summary>
        private const int ServiceNotificationId = 3;
        /// <summary>
        /// Measured from `_serviceStartedTime` and checked on every poll tick.
        /// </summary>
        private const int MinutesToContinueTheServiceFor = 10;
        // The poll time is chosen to minimise the chance that we'll run into the situation where a second camera recording
        // will trigger the service to be stopped before the first 'new' recording is downloaded and captured.
        private const int MillisecondsBetweenPollChecks = 10000;

        private ISecurityCamerasFacade _securityCamerasFacade;
        private ICoreConfigSettingsService _coreConfigSettings;
        
        /// <summary>
        /// Set IDs that existed before the capture. It is seeded with the camera's `LatestSetId`,
        /// then extended with every set ID from the first successful poll.
        /// </summary>
        private List<int> _latestCameraRecordingSetIds;
        /// <summary>
        /// `default` means "not running"; `StartServiceIfNotStarted` uses this to ignore repeated
        /// start intents.
        /// </summary>
        private DateTime _serviceStartedTime;
        private Timer _timer;
        /// <summary>
        /// True until the first successful poll has recorded the already-known set IDs.
        /// </summary>
        private bool _isFirstTimeGettingRecordings;

        private NotificationManager NotificationManager =>
            GetSystemService(NotificationService) as NotificationManager;

        /// <summary>
        /// The facades are resolved here so they are available before any start intent is
        /// processed.
        /// </summary>
        public override void OnCreate()
        {
            base.OnCreate();
            _securityCamerasFacade = Mvx.Resolve<ISecurityCamerasFacade>();
            _coreConfigSettings = Mvx.Resolve<ICoreConfigSettingsService>();
        }

        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            base.OnStartCommand(intent, flags, startId);

            switch (intent?.Action)
            {
                case ActionStartService:
                    // Not awaited, so `OnStartCommand` returns at once while the camera lookup
                    // runs on a pool thread.
                    Task.Run(async () => { await StartServiceIfNotStarted(intent); });
                    break;
                case ActionStopService:
                    StopThisService();
                    break;
            }

            // Sticky: if the system recreates the service it delivers a null intent, which falls
            // through the switch and does nothing.
            return StartCommandResult.Sticky;
        }

        public override IBinder OnBind(Intent intent)
        {
            return null;
        }

        public override void OnDestroy()
        {
            ClearData();

            MainThread.BeginInvokeOnMainThread(() =>
            {
                NotificationManager.Cancel(ServiceNotificationId);
            });

            base.OnDestroy();
        }

        /// <summary>
        /// A second start intent while a capture is being watched returns early and does not start
        /// a second timer.
        /// </summary>
        private async Task StartServiceIfNotStarted(Intent intent)
        {
            // Already started the service
            if (_serviceStartedTime != default)
            {
                return;
            }

            // Set before the await, so a start intent arriving during the camera fetch already
            // sees the service as started.
            _serviceStartedTime = DateTime.Now;
            _isFirstTimeGettingRecordings = true;
            _latestCameraRecordingSetIds = new List<int>();

            var capturingCameraSerialId = intent.GetStringExtra(ExtraKeyCapturingCameraSerialId);

            var capturingCamera = await GetCamera(capturingCameraSerialId);

            if (capturingCamera != null)
            {
                StartThisService(capturingCamera);
            }
            else
            {
                StopThisService();
            }
        }

        /// <summary>
        /// Returns null for any non-success response, which makes the caller stop the service.
        /// </summary>
        private async Task<Camera> GetCamera(string cameraSerialId)
        {
            var cameraRequest = new CameraRequest()
            {
                AccessToken = _coreConfigSettings.CurrentLocationSecurityAccessTokenInMemory,
                Serial = cameraSerialId
            };

            var cameraResult = await _securityCamerasFacade.GetCamera(cameraRequest);

            return cameraResult.Status == ResponseStatus.Success ? cameraResult.Content.Camera : null;
        }

        /// <summary>
        /// Order matters: the channel must exist before the notification is posted on Android 8+,
        /// and the service is foregrounded before polling begins.
        /// </summary>
        private void StartThisService(Camera camera)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                CreateNotificationChannel();

                StartForegroundServiceWithNotification();

                StartPollingForRecordings(camera);
            });
        }

        /// <summary>
        /// `StopForeground(true)` also removes the notification; `ClearData` runs first so no
        /// further ticks see the old state.
        /// </summary>
        private void StopThisService()
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                ClearData();

                StopForeground(true);
                StopSelf();
            });
        }

        /// <summary>
        /// Notification channels exist only from API 26 (O). On older versions the builder's
        /// channel ID is simply not used.
        /// </summary>
        private void CreateNotificationChannel()
        {
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                var channel = new NotificationChannel(
                    AppConstants.GetId(AppConstants.DroidNotificationChannel.CameraCapture),
                    LocalStrings.AndroidNotificationChannelNameCameraCapture,
                    NotificationImportance.Low
                );

                var groupId = AppConstants.GetId(AppConstants.DroidNotificationChannelGroup.Security);
                // The group is optional; when no group ID is configured, the channel is created
                // ungrouped.
                if (groupId != null)
                {
                    var channelGroup = new NotificationChannelGroup(
                        groupId,
                        LocalStrings.AndroidNotificationGroupNameSecurity
                    );
                    NotificationManager.CreateNotificationChannelGroup(channelGroup);
                    // Assigned before `CreateNotificationChannel` so the channel is registered
                    // inside the group.
                    channel.Group = channelGroup.Id;
                }
                NotificationManager.CreateNotificationChannel(channel);
            }
        }

        private void StartForegroundServiceWithNotification()
        {
            var notification = BuildServiceNotification();
            StartForeground(ServiceNotificationId, notification);
        }

        /// <summary>
        /// Builds an ongoing notification with an indeterminate progress bar. Tapping it launches
        /// the app's launcher activity through a one-shot pending intent.
        /// </summary>
        private Notification BuildServiceNotification()
        {
            var pmIntent = Application.Context.PackageManager.GetLaunchIntentForPackage(Application.Context.PackageName);
            var pendingIntent = PendingIntent.GetActivity(Application.Context, 0, pmIntent, PendingIntentFlags.OneShot);

            var builder = new NotificationCompat
                .Builder(Application.Context, AppConstants.GetId(AppConstants.DroidNotificationChannel.CameraCapture))
                .SetContentTitle(LocalStrings.SecurityCameraCapturePopupTitle)
                .SetContentText(LocalStrings.SecurityRecordingCapturingTitle)
                .SetSmallIcon(Resource.Drawable.ic_notification)
                .SetStyle(new NotificationCompat.BigTextStyle().BigText(LocalStrings.SecurityCameraCapturePopupInfo))
                .SetContentIntent(pendingIntent)
                .SetOngoing(true)
                .SetProgress(1, 1, true);

            return builder.Build();
        }

        /// <summary>
        /// The current latest set ID is stored as "already seen" so the existing recording isn't
        /// mistaken for the new one. A `LatestSetId` such as "57" parses to 57, while a non-numeric
        /// value stops the service.
        /// </summary>
        private void StartPollingForRecordings(Camera camera)
        {
            var isCameraLatestSetIdInt = int.TryParse(camera.LatestSetId, out var cameraLatestSetIdInt);
            if (isCameraLatestSetIdInt)
            {
                _latestCameraRecordingSetIds.Clear();
                _latestCameraRecordingSetIds.Add(cameraLatestSetIdInt);

                _timer = new Timer((o) =>
                {
                    // The timer fires immediately (due time 0) and then every 10000 ms. Each tick
                    // starts an independent task and does not wait for the previous request.
                    Task.Run(async () => { await GetMostRecentRecordings(camera); });
                }, null, 0, MillisecondsBetweenPollChecks);
            }
            else
            {
                // Unable to start polling without knowing the latest set ID for that camera
                StopThisService();
            }
        }

        /// <summary>
        /// Checks the time limit, then asks for this one camera's recordings from midnight
        /// yesterday until now; for example, a poll at 01:30 covers about 25.5 hours.
        /// </summary>
        private async Task GetMostRecentRecordings(Camera camera)
        {
            if ((DateTime.Now - _serviceStartedTime).TotalMinutes > MinutesToContinueTheServiceFor)
            {
                StopThisService();
                return;
            }

            var camerasList = new List<Camera>
            {
                camera
            };

            // Get from midnight yesterday to catch recordings made in the wee hours of the morning
            var dateFrom = DateTime.Now.Date.AddDays(-1);
            var dateTo = DateTime.Now;

            var getRecordingsRequest = new CameraRecordingsRequest
            {
                AccessToken = _coreConfigSettings.CurrentLocationSecurityAccessTokenInMemory,
                Cameras = camerasList,
                DateFrom = dateFrom,
                DateTo = dateTo
            };

            var getRecordingsResult = await _securityCamerasFacade.GetRecordings(getRecordingsRequest);

            // Statuses other than Success and Error are ignored, so polling simply continues.
            switch (getRecordingsResult.Status)
            {
                case ResponseStatus.Success:
                    OnGetMostRecentRecordingsSucceeded(getRecordingsResult);
                    break;
                case ResponseStatus.Error:
                    OnGetMostRecentRecordingsFailed(getRecordingsResult);
                    break;
            }
        }

        /// <summary>
        /// Example: seeded list [40], and the first poll returns set IDs 42 and 41, giving [40, 42,
        /// 41]. A later poll whose first recording has set ID 43 is not in the list, so the service
        /// stops.
        /// </summary>
        private void OnGetMostRecentRecordingsSucceeded(ResponseData<Honeywell.DataServices.Tc.Facade.Models.Cameras.Response.CameraRecordingsResponse> getRecordingsResult)
        {
            var recordings = getRecordingsResult.Content.CameraRecordings;
            // Lazy query; it is enumerated once by `AddRange` and again by `First`.
            var recordingsLatestSetIds = recordings.Select(cameraRecording => cameraRecording.SetId);

            // The first time recordings are fetched, all of their set IDs are remembered.
            // Polling then continues until a recording appears whose set ID isn't known yet,
            // indicating the capture is finished.
            if (_isFirstTimeGettingRecordings)
            {
                _latestCameraRecordingSetIds.AddRange(recordingsLatestSetIds);
                // Removes repeats, e.g. [40, 40, 39] becomes [40, 39].
                _latestCameraRecordingSetIds = _latestCameraRecordingSetIds.Distinct().ToList();
                _isFirstTimeGettingRecordings = false;
            }

            // The stop is only queued on the main thread, so this method still runs to the end.
            if ((DateTime.Now - _serviceStartedTime).TotalMinutes > MinutesToContinueTheServiceFor)
            {
                StopThisService();
            }

            // No recordings yet means no capture has finished; the next tick tries again.
            if (!recordings.Any())
            {
                return;
            }

            var setIdForLatestCapture = recordingsLatestSetIds.First();
            // On the first poll every returned ID was just added, so this is false there; only a
            // later poll can stop the service this way.
            var hasCompletedRecording = !_latestCameraRecordingSetIds.Contains(setIdForLatestCapture);
            if (hasCompletedRecording)
            {
                StopThisService();
            }
        }

        /// <summary>
        /// Only the first error entry is read. Only SD-not-formatted and camera-unavailable stop
        /// the service; every other error keeps polling.
        /// </summary>
        private void OnGetMostRecentRecordingsFailed(ResponseData<Honeywell.DataServices.Tc.Facade.Models.Cameras.Response.CameraRecordingsResponse> getRecordingsResult)
        {
            // If the recording failed to start (i.e it doesn't exist in the response) stop the service
            var errorCode = getRecordingsResult.ErrorResponse[0].Code;
            switch (errorCode)
            {
                case ErrorCode.SDNotFormatted:
                case ErrorCode.CameraUnavailable:
                    StopThisService();
                    break;
            }
        }

        /// <summary>
        /// Resets `_serviceStartedTime` to `default`, so a later start intent passes the started
        /// check again.
        /// </summary>
        private void ClearData()
        {
            _timer?.Dispose();
            _timer = null;

            _serviceStartedTime = default;

            _securityCamerasFacade = null;
            _coreConfigSettings = null;
            _latestCameraRecordingSetIds = null;
            _timer = null;
            _isFirstTimeGettingRecordings = true;
        }
    }
}
