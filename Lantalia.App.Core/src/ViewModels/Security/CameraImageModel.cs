/*
 * View model for one camera image. It holds the image bytes, a name and a date, and raises change
 * notifications when the image or the active and loading flags are set. It derives an error state
 * from those values and from the demo detector.
 */
using MvvmCross.Core.ViewModels;
using Lantalia.App.Core.Services;

namespace Lantalia.App.Core.ViewModels.Security
{
    public class CameraImageModel : MvxViewModel
    {
        readonly IDemoDetectorService _demoDetector;

        private byte[] _image;
        public string Name { get; set; }
        public string Date { get; set; }

        public CameraImageModel(IDemoDetectorService demoDetector)
        {
            _demoDetector = demoDetector;
        }

        public byte[] Image 
        {
            get => _image;
            set
            {
                _image = value;
                RaisePropertyChanged(() => Image);
            }
        }

        private bool _isActive;
        public bool IsActive
        {
            get => _isActive;
            set
            {
                _isActive = value;
                RaisePropertyChanged(() => IsActive);
            }
        }

        private bool _isLoading;
        public bool IsLoading 
        {
            get => _isLoading;
            set
            {
                _isLoading = value;
                RaisePropertyChanged(() => IsLoading);
            }
        }

        /// <summary>
        /// True only when demo mode is off, loading has finished and the image is null or empty.
        /// For example, a finished load that returned a zero-length array gives true, while any
        /// state during loading gives false.
        /// </summary>
        public bool HasError => !_demoDetector.IsDemoActive() && !IsLoading && (Image == null || Image.Length == 0);
    }
}
