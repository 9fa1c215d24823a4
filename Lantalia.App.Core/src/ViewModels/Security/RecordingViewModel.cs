/*
 * Holds the bindable state of one camera recording entry and loads its thumbnail lazily.
 * GetCachedThumbnailImageOrDownload fetches the first entry of Images by name from the recordings
 * cache service and stores it in Image. It uses LoadingThumbnail as a guard so that overlapping
 * calls don't start a second fetch. Every property setter raises change notification on each
 * assignment. IsSelectedForDeletion also publishes a DeletionSelectionChangedMessage, and
 * IsEditing clears the selection when editing ends.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Honeywell.AppAnalyticsService;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;
using Lantalia.App.Core.CacheManager;
using Lantalia.App.Core.Messages;

namespace Lantalia.App.Core.ViewModels.Security
{
    public class RecordingViewModel : MvxViewModel
    {
        private readonly IAppAnalyticsService _appAnalyticsService;    
        private readonly IRecordingsCacheService _recordingsCacheService;
        private readonly IMvxMessenger _mvxMessenger;

        public RecordingViewModel(IRecordingsCacheService recordingsCacheService, IMvxMessenger mvxMessenger, IAppAnalyticsService appAnalyticsService)
        {
            _recordingsCacheService = recordingsCacheService;
            _mvxMessenger = mvxMessenger;
            _appAnalyticsService = appAnalyticsService;
        }

        /// <summary>
        /// Does nothing while Image already holds bytes, while a fetch is in flight, or when Images
        /// is null or empty. For example, if Images has two entries and Image is null, the
        /// thumbnail named by Images[0] is requested and stored; a second call made before it
        /// returns sees LoadingThumbnail true and exits.
        /// </summary>
        public async Task GetCachedThumbnailImageOrDownload()
        {
            if (Image == null || Image.Length == 0)
            {
                if (!LoadingThumbnail && Images != null && Images.Count > 0)
                {
                    // Set before the await, so any call that arrives while the fetch is pending is
                    // turned away by the guard above.
                    LoadingThumbnail = true;

                    var imageName = Images[0].Name;

                    try
                    {
                        Image = await _recordingsCacheService.GetThumbnailPictureByName(imageName);
                    }
                    catch (Exception ex)
                    {
                        _appAnalyticsService.TrackException(ex);
                    }
                    // Reached both after success and after a caught exception, so the guard is
                    // released either way.
                    LoadingThumbnail = false;
                }
            }
        }

        /// <summary>
        /// An empty array counts as no image in GetCachedThumbnailImageOrDownload, so after this
        /// the thumbnail is fetched again on the next call.
        /// </summary>
        private void WipeImage()
        {
            Image = new byte[0];
        }

        private int _setId;
        public int SetId
        {
            get => _setId;
            set
            {
                _setId = value;
                RaisePropertyChanged(() => SetId);
            }
        }

        private int _cameraId;
        public int CameraId
        {
            get => _cameraId;
            set
            {
                _cameraId = value;
                RaisePropertyChanged(() => CameraId);
            }
        }

        private string _cameraName;
        public string CameraName
        {
            get => _cameraName;
            set
            {
                _cameraName = value;
                RaisePropertyChanged(() => CameraName);
            }
        }

        private bool _loadingThumbnail;
        public bool LoadingThumbnail
        {
            get => _loadingThumbnail;
            set
            {
                _loadingThumbnail = value;
                RaisePropertyChanged(() => LoadingThumbnail);
            }
        }

        private byte[] _image;
        public byte[] Image
        {
            get => _image;
            set
            {
                _image = value;
                RaisePropertyChanged(() => Image);
            }
        }

        private DateTime _dateTime;
        public DateTime DateTime
        {
            get => _dateTime;
            set
            {
                _dateTime = value;
                RaisePropertyChanged(() => DateTime);
            }
        }

        private bool _hasAlert;
        public bool HasAlert
        {
            get => _hasAlert;
            set
            {
                _hasAlert = value;
                RaisePropertyChanged(() => HasAlert);
            }
        }

        private bool _isCapturing;
        public bool IsCapturing
        {
            get => _isCapturing;
            set
            {
                _isCapturing = value;
                RaisePropertyChanged(() => IsCapturing);
            }
        }

        private List<CameraImageModel> _images;
        public List<CameraImageModel> Images
        {
            get => _images;
            set
            {
                _images = value;
                RaisePropertyChanged(() => Images);
            }
        }

        private bool _isRefresh;
        public bool IsRefresh
        {
            get => _isRefresh;
            set
            {
                _isRefresh = value;
                RaisePropertyChanged(() => IsRefresh);
            }
        }

        private bool _isSelectedForDeletion;
        public bool IsSelectedForDeletion
        {
            get => _isSelectedForDeletion;
            set
            {
                _isSelectedForDeletion = value;
                RaisePropertyChanged(() => IsSelectedForDeletion);
                // Published on every assignment, including false and repeats of the same value.
                // The null-conditional skips publishing when no messenger was supplied.
                _mvxMessenger?.Publish(new DeletionSelectionChangedMessage(this));
            }
        }

        private bool _isEditing;
        public bool IsEditing
        {
            get => _isEditing;
            set
            {
                _isEditing = value;
                // Leaving edit mode clears the selection first, which publishes a
                // DeletionSelectionChangedMessage before IsEditing raises its own notification.
                if(!_isEditing)
                {
                    IsSelectedForDeletion = false;
                }
                RaisePropertyChanged(() => IsEditing);
            }
        }
    }
}
