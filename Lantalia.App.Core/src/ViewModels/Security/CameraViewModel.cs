/*
 * Holds the bindable state of one security camera tile and starts a capture on it. Most properties
 * notify through SetProperty. IsCapturing, ImageGeneratedByAlert and IsAddCameraCell use custom
 * setters that also refresh derived values: the title text, the capture-button visibility and
 * BorderType. Capture reads Serial and the in-memory location access token, announces the start to
 * any messenger subscribers, and awaits the facade call under a fresh CancellationTokenSource.
 * CancelPollForCaptureStatus can later cancel that source.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Honeywell.DataServices.Common.Facades.Models;
using Honeywell.DataServices.Tc.Facade.Models.Cameras.Request;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;
using Jallavik.Plugin.Alert.Abstractions;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Resources.LocalStrings;
using Lantalia.App.Core.Services.Config;
using Lantalia.DataServices.Facades.Interfaces;


namespace Lantalia.App.Core.ViewModels.Security
{
    public class CameraViewModel : MvxViewModel
    {
        private readonly ISecurityCamerasFacade _securityCameraFacade;
        private readonly ICoreConfigSettingsService _coreConfigSettings;
        private readonly ISecuritySystemStatusTrackerFacade _securitySystemStatusTracker;
        private readonly IMvxMessenger _mvxMessenger;
        private readonly IAlert _alertPlugin;
        /// <summary>
        /// Replaced on each Capture call, so CancelPollForCaptureStatus cancels only the source
        /// created last, which is the most recent capture.
        /// </summary>
        private CancellationTokenSource cts;

        public CameraViewModel(ISecurityCamerasFacade securityCamerasFacade,
            ICoreConfigSettingsService coreConfigSettingsService,
            ISecuritySystemStatusTrackerFacade securitySystemStatusTrackerFacade,
            IMvxMessenger mvxMessenger, IAlert alertPlugin)
        {
            _securityCameraFacade = securityCamerasFacade;
            _coreConfigSettings = coreConfigSettingsService;
            _securitySystemStatusTracker = securitySystemStatusTrackerFacade;
            _mvxMessenger = mvxMessenger;
            _alertPlugin = alertPlugin;
        }

        private int _id;
        public int Id
        {
            get => _id;
            set => SetProperty(ref _id, value);
        }

        private string _serial;
        public string Serial
        {
            get => _serial;
            set => SetProperty(ref _serial, value);
        }

        private string _name;
        public string Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }

        private string _localImagePath;
        public string LocalImagePath
        {
            get => _localImagePath;
            set => SetProperty(ref _localImagePath, value);
        }

        private string _imageName;
        public string ImageName
        {
            get => _imageName;
            set => SetProperty(ref _imageName, value);
        }

        private DateTime? _lastActivity;
        public DateTime? LastActivity
        {
            get => _lastActivity;
            set => SetProperty(ref _lastActivity, value);
        }

        /// <summary>
        /// Computed, with no backing field; the view learns of a change only through the
        /// notification raised in the IsCapturing setter.
        /// </summary>
        public string SecurityCameraCaptureTitleText => IsCapturing ? LocalStrings.SecurityCameraCapturingTitle : LocalStrings.SecurityCameraCaptureTitle;

        private bool _isCapturing;
        public bool IsCapturing
        {
            get => _isCapturing;
            set
            {
                // Assigns and raises unconditionally, unlike SetProperty, so setting the same
                // value still raises both notifications; the second keeps
                // SecurityCameraCaptureTitleText in step with IsCapturing.
                _isCapturing = value;
                RaisePropertyChanged(() => IsCapturing);
                RaisePropertyChanged(() => SecurityCameraCaptureTitleText);
            }
        }

        private bool _imageGeneratedByAlert;
        public bool ImageGeneratedByAlert
        {
            get => _imageGeneratedByAlert;
            set
            {
                // The field must be stored before SetBorderType runs, because that method reads
                // the ImageGeneratedByAlert getter.
                _imageGeneratedByAlert = value;
                SetBorderType();
                RaisePropertyChanged(() => ImageGeneratedByAlert);
            }
        }

        private bool _hasRecordings;
        public bool HasRecordings
        {
            get => _hasRecordings;
            set => SetProperty(ref _hasRecordings, value);
        }

        private DateTime? _currentRecordingDate;
        public DateTime? CurrentRecordingDate
        {
            get => _currentRecordingDate;
            set => SetProperty(ref _currentRecordingDate, value);
        }

        private bool _isEnabled = true;
        public bool IsEnabled
        {
            get => _isEnabled;
            set => SetProperty(ref _isEnabled, value);
        }

        public string AddCameraLabelText => LocalStrings.AddCamera.ToUpper();

        private bool _isAddCameraCell;
        public bool IsAddCameraCell
        {
            get => _isAddCameraCell;
            set
            {
                // Add-camera cells hide the capture button, so ShouldHideCaptureButton mirrors
                // this value. The border is recomputed only after the field is stored, for the
                // same reason as in ImageGeneratedByAlert.
                _isAddCameraCell = value;
                ShouldHideCaptureButton = value;
                SetBorderType();
                RaisePropertyChanged(() => IsAddCameraCell);
            }
        }

        private bool _shouldHideCaptureButton;
        public bool ShouldHideCaptureButton
        {
            get => _shouldHideCaptureButton;
            set => SetProperty(ref _shouldHideCaptureButton, value);
        }

        /// <summary>
        /// Set only by SetBorderType. The setter raises no property change, so a bound view sees a
        /// new value only if it re-reads BorderType after some other notification.
        /// </summary>
        private int _borderType;
        public int BorderType
        {
            get => _borderType;
            set
            {
                _borderType = value;
            }
        }

        /// <summary>
        /// Picks the border from the two flags, with the alert flag checked first.
        /// ImageGeneratedByAlert true gives 1, even when IsAddCameraCell is also true.
        /// IsAddCameraCell true on its own gives 2, and neither flag gives 0.
        /// </summary>
        public void SetBorderType()
        {
            if (ImageGeneratedByAlert)
            {
                BorderType = 1;
                return;
            }

            if (IsAddCameraCell)
            {
                BorderType = 2;
                return;
            }

            BorderType = 0;
        }

        public async Task<ResponseBase> Capture()
        {
            // When IsPanelBusy returns false, the user must dismiss this alert before continuing;
            // the capture below runs in both cases.
            if (!_securitySystemStatusTracker.IsPanelBusy())
            {
                await _alertPlugin.ShowAsync(LocalStrings.SecurityCameraCapturePopupTitle,
                    LocalStrings.SecurityCameraCapturePopupInfo,
                    LocalStrings.GenericOK);
            }
            // A new source is made for each call, so a cancel issued before this point does not
            // affect this request.
            cts = new CancellationTokenSource();
            // Publishes only when something is subscribed; the message carries this view model and
            // the camera serial.
            if (_mvxMessenger.HasSubscriptionsFor<StartCameraCaptureServiceMessage>())
            {
                _mvxMessenger.Publish(new StartCameraCaptureServiceMessage(this, Serial));
            }
            // The indicator is switched on around the facade call and off once a response comes
            // back; that response is returned to the caller unchanged.
            NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, true);
            var response =  await _securityCameraFacade.CaptureRecording(new CameraCaptureRecordingRequest
            {
                AccessToken = _coreConfigSettings.CurrentLocationSecurityAccessTokenInMemory,
                Serial = Serial
            }, cts.Token);
            NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, false);
            return response;
        }

        /// <summary>
        /// Null-conditional because cts stays null until the first Capture, so calling this earlier
        /// does nothing.
        /// </summary>
        public void CancelPollForCaptureStatus()
        {
            cts?.Cancel();
        }
    }
}
