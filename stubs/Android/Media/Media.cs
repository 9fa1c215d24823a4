// Stands in for Android.Media's MediaPlayer and Android.Widget's VideoView and MediaController
// of Mono.Android: no video is played. A video view with a path is prepared at once (its
// prepared listener is told) and keeps its playing state and position.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Media
{
    public class MediaPlayer : Java.Lang.Object
    {
        public interface IOnPreparedListener : IJavaObject
        {
            void OnPrepared(MediaPlayer mp);
        }

        public bool Looping { get; set; }

        public void SetVolume(float leftVolume, float rightVolume)
        {
        }
    }
}

namespace Android.Widget
{
    using Android.Media;

    public class MediaController : FrameLayout
    {
        public MediaController(Context context) : base(context)
        {
        }

        public bool IsShowing { get; private set; }

        public void Show() => IsShowing = true;

        public void Hide() => IsShowing = false;
    }

    public class VideoView : SurfaceView
    {
        MediaPlayer.IOnPreparedListener preparedListener;

        public VideoView(Context context) : base(context)
        {
        }

        public VideoView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public string VideoPath { get; private set; }

        public bool IsPlaying { get; private set; }

        public int CurrentPosition { get; private set; }

        public MediaController MediaController { get; private set; }

        public void SetMediaController(MediaController controller) => MediaController = controller;

        public void SetOnPreparedListener(MediaPlayer.IOnPreparedListener l)
        {
            preparedListener = l;
            if (VideoPath != null)
                l?.OnPrepared(new MediaPlayer());
        }

        public void SetVideoPath(string path)
        {
            VideoPath = path;
            CurrentPosition = 0;
            // This runs at once, inside SetVideoPath; Android's VideoView calls the listener
            // later, once the player has prepared the file asynchronously.
            preparedListener?.OnPrepared(new MediaPlayer());
        }

        public void SeekTo(int msec) => CurrentPosition = msec;

        public void Start() => IsPlaying = VideoPath != null;

        public void Pause() => IsPlaying = false;

        public void StopPlayback()
        {
            IsPlaying = false;
            VideoPath = null;
        }

        public void Suspend() => IsPlaying = false;
    }
}

namespace Android.Views
{
    public class SurfaceView : View
    {
        public SurfaceView(Context context) : base(context)
        {
        }

        public SurfaceView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
