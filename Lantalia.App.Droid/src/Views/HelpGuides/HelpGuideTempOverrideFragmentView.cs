/*
 * Shows one looping help video inside a pager page. The video is looked up as a raw resource named
 * after the view model's file name and played through a hidden media controller. It is started on
 * resume and fully released on stop.
 */
using System.IO;
using Android.Media;
using Android.Views;
using Android.Widget;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Binding.Droid.BindingContext;
using Lantalia.App.Core.HelpGuides;

namespace Lantalia.App.Droid.Views.HelpGuides
{
    public class
        HelpGuideTempOverrideFragmentView : MvxFragment<HelpVideoCellViewModel>, MediaPlayer.IOnPreparedListener
    {
        private View _view;
        public VideoView VideoView { get; set; }
        private MediaController _controller;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
            Android.OS.Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            _view = this.BindingInflate(Resource.Layout.help_guide_temp_override_fragment, null);
            VideoView = _view.FindViewById<VideoView>(Resource.Id.fileVideo);

            _controller = new MediaController(Activity);
            // The controller is attached but kept hidden, so no playback controls appear.
            _controller.Visibility = ViewStates.Gone;
            VideoView.SetMediaController(_controller);
            // "intro.mp4" becomes "intro", which is looked up among raw resources; GetIdentifier
            // returns 0 when no such resource exists.
            string filename = Path.GetFileNameWithoutExtension(ViewModel.VideoFilename);
            int videoId = Resources.GetIdentifier(filename, "raw", Activity.PackageName);
            VideoView.SetVideoPath($"android.resource://{Activity.PackageName}/{videoId}");

            VideoView.SetOnPreparedListener(this);
            VideoView.SeekTo(0);
            return _view;
        }

        /// <summary>
        /// The pager resumes only the page on screen, so an offscreen page does not start playing.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
            VideoView?.Start();
        }

        public override void OnStop()
        {
            base.OnStop();

            if (_controller != null)
            {
                _controller.Enabled = false;
                _controller.Hide();
                _controller.Dispose();
                // Nulling the fields makes the null-conditional calls here, and the neighbour
                // pausing in the hosting activity, skip this page.
                _controller = null;
            }

            VideoView?.StopPlayback();
            VideoView?.Suspend();
            VideoView?.Dispose();
            VideoView = null;
        }

        public void OnPrepared(MediaPlayer mp)
        {
            // Called once the media is ready; looping keeps the clip repeating until the page
            // stops.
            mp.Looping = true;
        }
    }
}
