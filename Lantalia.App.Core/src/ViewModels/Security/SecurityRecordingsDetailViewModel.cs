/*
 * Shows the snapshots of one camera recording, lets the user step through them or play them, and
 * lets the user share, refresh or delete the recording. Init turns a JSON-serialised
 * RecordingViewModel into objects built by the IoC container, marks the first image active and
 * starts GetRecording on a background task to fill in image bytes from RecordingsCacheService.
 * Which image is shown is held only in the IsActive flags on the images, and CurrentImage returns
 * the first active one. A one-second Timer drives playback until it is toggled off, the view hides
 * or the view model closes. Refresh and load both pad the list to five slots and recompute
 * HasAllImages and RefreshVisible from how many slots hold bytes, while demo mode skips loading
 * and counts as complete.
 */
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using Newtonsoft.Json;
using Jallavik.Plugins.Hud;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Resources.LocalStrings;
using Lantalia.App.Core.Services;
using Lantalia.DataServices.Facades.Interfaces;

namespace Lantalia.App.Core.ViewModels.Security
{
    public class SecurityRecordingsDetailViewModel : BaseAuthenticationViewModel
    {
        /// <summary>
        /// Navigation parameters for Init. The whole recording travels as one JSON string that
        /// Newtonsoft.Json deserialises into a RecordingViewModel.
        /// </summary>
        public class Parameters
        {
            public string SerialisedRecordingViewModel { get; set; }

            public Parameters()
            {
            }
        }

        private readonly ISharePictureService _sharePictureService;

        private readonly ISecurityCamerasFacade _securityCameraFacade;

        public SecurityRecordingsDetailViewModel(IBaseIoCContainer baseIoCContainer,
                                                    ISecurityCamerasFacade securityCamerasFacade,
                                                    ISharePictureService sharePictureService) : base(baseIoCContainer)
        {
            _securityCameraFacade = securityCamerasFacade;
            _sharePictureService = sharePictureService;
            // In demo mode the view starts out complete with no refresh button, and outside demo
            // mode it starts the other way round. GetRecording and GetMissingRecordings later
            // recompute both flags.
            _hasAllImages = DemoDetector.IsDemoActive();
            _refreshVisible = !DemoDetector.IsDemoActive();
        }

        /// <summary>
        /// _dismissType and _dismissText set the style and text the hud uses when IsHudDisplayed is
        /// set to false, so Delete assigns them just before hiding the hud.
        /// </summary>
        private DismissType _dismissType;

        private string _dismissText;

        /// <summary>
        /// Set to false in Init and to true in CloseView just before the close request.
        /// </summary>
        public bool IsClosing
        {
            get => _isClosing;
            set => SetProperty(ref _isClosing, value);
        }
        private bool _isClosing;

        /// <summary>
        /// Used both as the first delay and as the repeat period of the playback timer, so playback
        /// advances one image per second.
        /// </summary>
        private readonly TimeSpan _imagePollingDelay = TimeSpan.FromSeconds(1);
        /// <summary>
        /// Non-null exactly while playing, because IsPlaying only tests this field. Every place
        /// that disposes the timer must also set it back to null, otherwise IsPlaying stays true.
        /// </summary>
        private Timer _imageChangeTimer;

        /// <summary>
        /// Copies each field of the deserialised recording, and of each of its images, onto fresh
        /// container-built instances. The rest of the class works on those instances. The
        /// deserialised Images list must be non-null, and it must hold at least one image because
        /// the first one is marked active directly.
        /// </summary>
        public void Init(Parameters parameters)
        {
            IsClosing = false;
            var desiredRecording = JsonConvert.DeserializeObject<RecordingViewModel>(parameters.SerialisedRecordingViewModel);

            var recording = Mvx.IocConstruct<RecordingViewModel>();

            recording.SetId = desiredRecording.SetId;
            recording.CameraId = desiredRecording.CameraId;
            recording.CameraName = desiredRecording.CameraName;
            recording.LoadingThumbnail = desiredRecording.LoadingThumbnail;
            recording.Image = desiredRecording.Image;
            recording.DateTime = desiredRecording.DateTime;
            recording.HasAlert = desiredRecording.HasAlert;
            recording.IsCapturing = desiredRecording.IsCapturing;
            recording.Images = desiredRecording.Images.Select(i =>
            {
                var image = Mvx.IocConstruct<CameraImageModel>();

                image.Name = i.Name;
                image.Date = i.Date;
                image.Image = i.Image;
                image.IsActive = i.IsActive;
                image.IsLoading = i.IsLoading;

                return image;

            }).ToList();
            recording.IsRefresh = desiredRecording.IsRefresh;
            recording.IsSelectedForDeletion = desiredRecording.IsSelectedForDeletion;
            recording.IsEditing = desiredRecording.IsEditing;

            Recording = recording;

            Recording.Images.FirstOrDefault().IsActive = true;

            // CurrentImage has no backing field or setter, so the view learns of a new active
            // image only through explicit notifications such as this one.
            RaisePropertyChanged(() => CurrentImage);

            // The load is not awaited, so Init returns before any bytes arrive. GetRecording later
            // replaces Recording.Images and raises notifications from this thread-pool task.
            Task.Run(async () =>
            {
                await GetRecording(Recording.Images, false);
            });
        }

        /// <summary>
        /// Outside demo mode, reads every image by Name from RecordingsCacheService at the same
        /// time and builds new CameraImageModel objects with the returned bytes. When isRefresh is
        /// true, it instead copies those bytes onto the existing images whose Name matches. It then
        /// pads to five slots, re-activates the first image and recomputes the completeness flags.
        /// </summary>
        public async Task GetRecording(List<CameraImageModel> recordingImages, bool isRefresh)
        {
            foreach (var image in recordingImages)
            {
                // Demo images show no spinner, and their date becomes the current local time
                // written as day/month/year, a bar, then 24-hour time with seconds.
                image.IsLoading = !DemoDetector.IsDemoActive();
                if (DemoDetector.IsDemoActive())
                {
                    image.Date = DateTime.Now.ToString("dd/MM/yyyy | HH:mm:ss");
                }
            }

            if (!DemoDetector.IsDemoActive())
            {
                // The dictionary is keyed by Name so that each result can be found per image
                // below. ToDictionary throws if two images share a Name, so names must be unique.
                // All reads start together, and the awaits on tasks[image.Name] below finish at
                // once because WhenAll has already completed.
                var tasks = recordingImages.ToDictionary(
                    image => image.Name,
                    image => RecordingsCacheService.GetPictureByName(image.Name));

                await Task.WhenAll(tasks.Values.ToArray());

                List<CameraImageModel> tempImageList = new List<CameraImageModel>();

                foreach (var image in recordingImages)
                {
                    // IsActive is not copied onto these new objects, so in the non-refresh path no
                    // image is active until the first one is set further down.
                    var cameraImage = Mvx.IocConstruct<CameraImageModel>();

                    cameraImage.Image = await tasks[image.Name];
                    cameraImage.Name = image.Name;
                    cameraImage.Date = image.Date;
                    cameraImage.IsLoading = false;

                    tempImageList.Add(cameraImage);
                }

                var recordingDetails = Recording;

                // On refresh the existing image objects and their order are kept. Only images
                // whose Name matches a loaded one get new bytes, and the rest keep what they had.
                // The resulting list therefore takes its length from Recording.Images, not from
                // recordingImages.
                if (isRefresh)
                {

                    var tempImageList2 = Recording.Images.ToList();

                    foreach (var image in tempImageList)
                    {
                        foreach (var image2 in tempImageList2)
                        {
                            if (image2.Name == image.Name)
                            {
                                image2.Image = image.Image;
                            }
                        }
                    }

                    tempImageList = tempImageList2;
                }
                // The detail view expects exactly five slots, so missing snapshots are padded with
                // empty byte arrays. The loop only adds, so a list that already holds five or
                // more is left as it is. For example, three loaded images gain
                // two empty placeholders.
                while (tempImageList != null && tempImageList.Count < 5)
                {
                    var cameraImage2 = Mvx.IocConstruct<CameraImageModel>();
                    cameraImage2.Image = new byte[0];
                    tempImageList.Add(cameraImage2);
                }

                recordingDetails.Images = tempImageList;
                Recording = recordingDetails;
            }

            // In the non-refresh path this is the only thing that makes an image active again, so
            // without it CurrentImage would be null after loading.
            if (Recording?.Images != null && Recording.Images.Count > 0)
            {
                Recording.Images.FirstOrDefault().IsActive = true;
                RaisePropertyChanged(() => CurrentImage);
            }

            // Counts slots holding at least one byte, so padding slots with empty arrays do not
            // count. For example, three loaded images plus two padding slots give a count of 3, so
            // outside demo mode HasAllImages is false and RefreshVisible is true. With five loaded
            // images both flip.
            int count = Recording?.Images?.Where(x => x?.Image != null && x.Image.Length > 0).ToList()?.Count() ?? 0;

            HasAllImages = DemoDetector.IsDemoActive() || count == 5;
            RefreshVisible = !DemoDetector.IsDemoActive() && count != 5;
        }

        private bool _hasAllImages;

        public bool HasAllImages
        {
            get {
                return _hasAllImages;
            }
            set {
                SetProperty(ref _hasAllImages, value);
            }
        }

        private bool _refreshVisible;

        public bool RefreshVisible
        {
            get {
                return _refreshVisible;
            }
            set {
                SetProperty(ref _refreshVisible, value);
            }
        }

        /// <summary>
        /// _isHudDisplayed is driven through IsHudDisplayed, which shows the processing hud on true
        /// and dismisses it on false with the stored dismiss text and type. The setter raises the
        /// change and shows or dismisses even when the value is unchanged.
        /// </summary>
        private bool _isHudDisplayed;

        public bool IsHudDisplayed
        {
            get => _isHudDisplayed;
            set
            {
                _isHudDisplayed = value;

                RaisePropertyChanged(() => IsHudDisplayed);

                if (_isHudDisplayed)
                {
                    Hud.Show(LocalStrings.GenericProcessing, HudType.ActivityIndicator);
                }
                else
                {
                    Hud.Dismiss(_dismissText, _dismissType);
                }
            }
        }

        private RecordingViewModel _recording;

        public RecordingViewModel Recording
        {
            get => _recording;
            set => SetProperty(ref _recording, value);
        }

        /// <summary>
        /// Not cached: each read scans the list for the first image with IsActive set. It returns
        /// null when there is no recording, no image list or no active image.
        /// </summary>
        public CameraImageModel CurrentImage
        {
            get {
                CameraImageModel cameraImage = null;

                if (Recording?.Images != null)
                {
                    cameraImage = Recording.Images.FirstOrDefault(x => x.IsActive);
                }
                
                return cameraImage;
            }
        }

        /// <summary>
        /// A new command is built on each read. In demo mode sharing is refused with an alert, and
        /// otherwise the image currently shown is handed to the share service.
        /// </summary>
        public IMvxCommand ShareRecording
        {
            get
            {
                return new MvxAsyncCommand(async () =>
                {
                    if (DemoDetector.IsDemoActive())
                    {
                        await AlertService.ShowAsync(LocalStrings.GenericErrorUpdating, LocalStrings.SaveImageFailureMessage, LocalStrings.GenericOK);
                        return;
                    }

                    await _sharePictureService.SharePicture(LocalStrings.ShareImageTitle, CurrentImage);
                });
            }
        }

        public bool IsPlaying
        {
            get => _imageChangeTimer != null;
        }

        /// <summary>
        /// Toggles playback. If playing, it disposes and clears the timer, and otherwise it starts
        /// a timer that calls TimerDoSelectNextImage after one second and then every second. A new
        /// command object is built on each read, but the state lives in _imageChangeTimer, so any
        /// instance toggles the same playback.
        /// </summary>
        public IMvxCommand PlayRecording
        {
            get => new MvxCommand(
                () =>
                {
                    if (IsPlaying)
                    {
                        _imageChangeTimer.Dispose();
                        _imageChangeTimer = null;
                    }
                    else
                    {
                        _imageChangeTimer = new Timer(TimerDoSelectNextImage, this, _imagePollingDelay, _imagePollingDelay);
                    }
                    RaisePropertyChanged(() => IsPlaying);
                }
            );
        }

        private IMvxCommand _imageSelectedCommand;

        public IMvxCommand ImageSelectedCommand
        {
            get
            {
                // Built once on first read and then reused, unlike ShareRecording, PlayRecording
                // and the other commands built per read.
                return _imageSelectedCommand ?? (
                        _imageSelectedCommand = new MvxCommand<CameraImageModel>(DoImageSelected)
                    );
            }
        }

        /// <summary>
        /// Requires an active image, because CurrentImage.IsActive is written without a null check.
        /// It then sets IsActive only on the list entry that compares equal with == to the tapped
        /// item.
        /// </summary>
        void DoImageSelected(CameraImageModel cameraImage)
        {
            var images = Recording.Images;

            CurrentImage.IsActive = false;
            RaisePropertyChanged(() => CurrentImage);

            if (images != null)
            {

                foreach (var item in images)
                {
                    // If cameraImage is not in the list, every image ends up inactive and
                    // CurrentImage becomes null.
                    item.IsActive = item == cameraImage;
                }

                RaisePropertyChanged(() => CurrentImage);
            }
        }

        private IMvxCommand _selectPreviousImageCommand;

        public IMvxCommand SelectPreviousImageCommand
        {
            get
            {
                return _selectPreviousImageCommand ?? (
                        _selectPreviousImageCommand = new MvxCommand(() => DoSelectPreviousImage())
                    );
            }
        }

        /// <summary>
        /// Localised labels exposed as properties so that the view can bind to them.
        /// </summary>
        public string GenericBack
        {
            get => LocalStrings.GenericBack;
        }

        public string LeftMenuRefreshButton
        {
            get => LocalStrings.LeftMenuRefreshButton;
        }

        public string ErrorMessageSecurityFailedToLoadImage
        {
            get => LocalStrings.ErrorMessageSecurityFailedToLoadImage;
        }

        /// <summary>
        /// Moves the active flag one place back and wraps from the first image to the last. For
        /// example, with five images and index 0 active, the new index is -1, which wraps to 4.
        /// With no active image nothing changes.
        /// </summary>
        void DoSelectPreviousImage()
        {
            var imageList = Recording.Images;

            if (imageList != null)
            {
                if (imageList.Any(x => x.IsActive))
                {
                    var activeImageIndex = imageList.FindIndex(x => x.IsActive);
                    imageList[activeImageIndex].IsActive = false;

                    RaisePropertyChanged(() => CurrentImage);

                    var newImageIndex = activeImageIndex - 1;
                    if (newImageIndex < 0)
                    {
                        newImageIndex = imageList.Count - 1;
                    }
                    imageList[newImageIndex].IsActive = true;

                    RaisePropertyChanged(() => CurrentImage);
                }
            }
        }

        private IMvxCommand _selectNextImageCommand;

        public IMvxCommand SelectNextImageCommand
        {
            get
            {
                return _selectNextImageCommand ?? (
                        _selectNextImageCommand = new MvxCommand(() => DoSelectNextImage())
                    );
            }
        }

        /// <summary>
        /// Moves the active flag one place forward and wraps from the last image to the first. For
        /// example, with five images and index 4 active, the new index is 5, which is at least
        /// Count, so it becomes 0. The playback timer also calls this, on a thread-pool thread.
        /// </summary>
        void DoSelectNextImage()
        {
            var imageList = Recording.Images;

            if (imageList != null)
            {
                if (imageList.Any(x => x.IsActive))
                {
                    var activeImageIndex = imageList.FindIndex(x => x.IsActive);
                    imageList[activeImageIndex].IsActive = false;

                    RaisePropertyChanged(() => CurrentImage);

                    var newImageIndex = activeImageIndex + 1;
                    if (newImageIndex >= imageList.Count)
                    {
                        newImageIndex = 0;
                    }
                    imageList[newImageIndex].IsActive = true;

                    RaisePropertyChanged(() => CurrentImage);
                }
            }
        }

        /// <summary>
        /// System.Threading.Timer callback. The state argument is ignored, and each tick advances
        /// by one image.
        /// </summary>
        private void TimerDoSelectNextImage(object state)
        {
            DoSelectNextImage();
        }

        /// <summary>
        /// Only shows an OK/Cancel confirmation. Delete is handed to the alert service as its
        /// callback rather than being called here.
        /// </summary>
        public IMvxCommand DeleteRecording
        {
            get
            {
                return new MvxCommand(() =>
                {
                    Services.Alert.ShowOkCancel(LocalStrings.SecurityDeleteRecordingTitle, LocalStrings.SecurityDeleteRecordingMessage, Delete);
                });
            }
        }

        /// <summary>
        /// GetMissingRecordings is async void, so the command starts it and returns at once without
        /// waiting for the result.
        /// </summary>
        public IMvxCommand RefreshClicked
        {
            get
            {
                return new MvxCommand(() =>
                {
                    GetMissingRecordings();
                });
            }
        }
        /// <summary>
        /// Flags empty slots as loading and asks the facade for this set's recordings from this
        /// camera. Only the first returned recording's images are used. Unlike GetRecording's
        /// refresh path, this replaces Recording.Images with a brand-new list, so earlier image
        /// objects and the earlier selection are dropped.
        /// </summary>
        public async void GetMissingRecordings()
        {
            foreach (var image in Recording.Images)
            {
                if (image.Image == null || image.Image.Length == 0)
                {
                    image.IsLoading = true;
                }
            }

            // The request combines the in-memory security token for the current location, the
            // recording's SetId, the user id and the camera id, which is sent as DeviceId.
            var response = await _securityCameraFacade.GetIndividualCameraRecordings(
                                                    new Honeywell.DataServices.Tc.Facade.Models.Cameras.Request.CameraRecordingsRequest
                                                    {

                                                        AccessToken = CoreConfigSettings.CurrentLocationSecurityAccessTokenInMemory,
                                                        SetId = Recording.SetId,
                                                        UserId = CoreConfigSettings.UserId,
                                                        DeviceId = Recording.CameraId

                                                    }
                                                );

            if (response.Status == Honeywell.DataServices.Common.Facades.Models.ResponseStatus.Success &&
               response.Content.CameraRecordings.Any())
            {
                List<Honeywell.DataServices.Tc.Facade.Models.Cameras.Models.ImageItem> resultImages = response.Content.CameraRecordings
                .FirstOrDefault()
                .Images;

                if (resultImages.Any())

                {
                    // Each fetched image is written to the cache first and then read back by name,
                    // so the new list is built from what the cache returns.
                    foreach (var i in resultImages)
                    {
                        RecordingsCacheService.SavePicture(
                                   i.Name, i.Image);
                    }

                    var tasks = resultImages.ToDictionary(
                                        image => image.Name,
                                        image => RecordingsCacheService.GetPictureByName(image.Name));

                    await Task.WhenAll(tasks.Values.ToArray());

                    List<CameraImageModel> tempImageList = new List<CameraImageModel>();

                    foreach (var image in resultImages)
                    {
                        var cameraImage = Mvx.IocConstruct<CameraImageModel>();

                        cameraImage.Image = await tasks[image.Name];
                        cameraImage.Name = image.Name;
                        cameraImage.Date = image.Date;
                        cameraImage.IsLoading = false;

                        tempImageList.Add(cameraImage);
                    }

                    // Pads to five slots again. A response with more than five images is kept
                    // as it is.
                    while (tempImageList.Count < 5)
                    {
                        var cameraImage = Mvx.IocConstruct<CameraImageModel>();
                        cameraImage.Image = new byte[0];
                        tempImageList.Add(cameraImage);
                    }

                    // The first image is marked active before the list is put in place. The block
                    // below marks it again and raises the CurrentImage notification that the view
                    // needs.
                    tempImageList.FirstOrDefault().IsActive = true;
                    Recording.Images = tempImageList;
                }
            }

            // On failure the spinners on empty slots are cleared. An image whose Image is null
            // counts as empty, as at the top of the method.
            if (response.Status == Honeywell.DataServices.Common.Facades.Models.ResponseStatus.Failed)
            {
                foreach (var image in Recording.Images)
                {
                    if (image.Image == null || image.Image.Length == 0)
                    {
                        image.IsLoading = false;
                    }
                }
            }

            if (Recording.Images.Count > 0)
            {
                Recording.Images.FirstOrDefault().IsActive = true;
                RaisePropertyChanged(() => CurrentImage);
            }

            // Like GetRecording, this count skips images whose byte array is null.
            int count = Recording.Images.Where(x => x.Image != null && x.Image.Length > 0).ToList().Count();

            HasAllImages = DemoDetector.IsDemoActive() || count == 5;
            RefreshVisible = !DemoDetector.IsDemoActive() && count != 5;
        }

        /// <summary>
        /// Builds a new command on each read, and it simply runs CloseView.
        /// </summary>
        public IMvxCommand Close
        {
            get
            {
                return new MvxCommand(() =>
                {
                    CloseView();
                });
            }
        }

        /// <summary>
        /// Stops playback first through the same toggle command, so the timer is disposed and
        /// IsPlaying reads false. It then releases image bytes on every slot and on the recording
        /// itself, sets IsClosing and asks for this view model to be closed.
        /// </summary>
        public void CloseView()
        {
            if (IsPlaying)
            {
                PlayRecording.Execute();
            }

            if (Recording != null)
            {
                if (Recording.Images != null)
                {
                    foreach (var image in Recording.Images)
                    {
                        image.Image = null;
                    }
                }
                Recording.Image = null;
            }

            IsClosing = true;

            Close(this);
        }

        /// <summary>
        /// Shows network activity and the processing hud, then sends the delete request for this
        /// SetId. The whole recordings cache is cleared whatever the outcome. On success the other
        /// views are told to reload and to close, and this view closes too. On failure an alert is
        /// chosen from the first error code.
        /// </summary>
        public async void Delete()
        {
            NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this);

            IsHudDisplayed = true;

            var result = await _securityCameraFacade.DeleteRecording(
                new Honeywell.DataServices.Tc.Facade.Models.Cameras.Request.CameraDeleteRecordingRequest
                {
                    AccessToken = CoreConfigSettings.CurrentLocationSecurityAccessTokenInMemory,
                    SetId = Recording.SetId

                });

            NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, false);
            RecordingsCacheService.ClearRecordings();

            if (result.Status == Honeywell.DataServices.Common.Facades.Models.ResponseStatus.Success)
            {
                // The dismiss fields must be set before IsHudDisplayed becomes false, because its
                // setter reads them when dismissing the hud.
                _dismissType = DismissType.Success;
                _dismissText = LocalStrings.GenericSuccess;
                IsHudDisplayed = false;

                MvxMessenger.Publish(new ReloadCameraRecordingsMessage(this));

                MvxMessenger.Publish(new CloseViewModelMessage(this));

                CloseView();
            }
            else if (result.Status == Honeywell.DataServices.Common.Facades.Models.ResponseStatus.Failed)
            {
                _dismissType = DismissType.Error;
                _dismissText = LocalStrings.GenericFailed;
                IsHudDisplayed = false;

                // Only the first error entry decides the alert, so ErrorResponse must hold at
                // least one entry. An invalid token invalidates the session for the current
                // location and publishes SessionInvalidMessage without an alert. The three named
                // invalid-id codes share the default generic server error.
                switch (result.ErrorResponse[0].Code)
                {
                    case Honeywell.DataServices.Common.Facades.Models.ErrorCode.StateGatewaySecurityCommandBusy:
                        await AlertService.ShowAsync(LocalStrings.SecurityCommandBusyTitle, LocalStrings.SecurityCommandBusyMessage, LocalStrings.GenericOK);
                        break;
                    case Honeywell.DataServices.Common.Facades.Models.ErrorCode.StateGatewaySecurityTimeOut:
                        await AlertService.ShowAsync(LocalStrings.GenericServerErrorMessageTitle, LocalStrings.GenericServiceTimeOutMessage, LocalStrings.GenericOK);
                        break;
                    case Honeywell.DataServices.Common.Facades.Models.ErrorCode.LANTALIAErrorSecurityInvalidToken:
                        SecuritySessionManagerService.Instance.InvalidateSession(LocationSettings.CurrentLocationID);
                        MvxMessenger.Publish(new SessionInvalidMessage(this));
                        break;
                    case Honeywell.DataServices.Common.Facades.Models.ErrorCode.LANTALIAErrorSecurityInvalidDeviceId:
                    case Honeywell.DataServices.Common.Facades.Models.ErrorCode.LANTALIAErrorSecurityInvalidCode:
                    case Honeywell.DataServices.Common.Facades.Models.ErrorCode.LANTALIAErrorSecurityInvalidLocationId:
                    default:
                        await AlertService.ShowAsync(LocalStrings.GenericServerErrorMessageTitle, LocalStrings.GenericServerErrorMessage, LocalStrings.GenericOK);
                        break;
                }
            }
        }

        /// <summary>
        /// When the view hides, the playback timer is disposed and cleared, so IsPlaying reads
        /// false afterwards. No IsPlaying change notification is raised here.
        /// </summary>
        protected override void OnVisibilityChanged()
        {
            base.OnVisibilityChanged();

            if (!IsVisible)
            {
                _imageChangeTimer?.Dispose();
                _imageChangeTimer = null;
            }
        }
    }
}
