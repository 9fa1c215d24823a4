/*
 * Holds the bindable state of one tutorial video cell: its position, file name, error text and
 * whether it is playing. Each setter goes through SetProperty, so bound views are notified when a
 * value changes.
 */
using MvvmCross.Core.ViewModels;

namespace Lantalia.App.Core.HelpGuides
{
    public class HelpVideoCellViewModel : MvxViewModel
    {
        private int _index;
        private bool _isPlayingVideo;
        private string _videoFilename;
        private string _errorMessageText;

        public int Index
        {
            get { return _index; }
            set { SetProperty(ref _index, value); }
        }

        /// <summary>
        /// The temperature picker guide sets this to true on the cell at its current index when it
        /// starts a video.
        /// </summary>
        public bool IsPlayingVideo
        {
            get { return _isPlayingVideo; }
            set { SetProperty(ref _isPlayingVideo, value); }
        }

        public string VideoFilename
        {
            get { return _videoFilename; }
            set { SetProperty(ref _videoFilename, value); }
        }

        public string ErrorMessageText
        {
            get { return _errorMessageText; }
            set { SetProperty(ref _errorMessageText, value); }
        }
    }
}
