// Stands in for Android.Views.Animations of Mono.Android: nothing is drawn, so an animation
// runs at once when it starts: its listener and events are told of its start and end.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Views.Animations
{
    public enum Dimension
    {
        Absolute = 0,
        RelativeToSelf = 1,
        RelativeToParent = 2
    }

    public interface IInterpolator : IJavaObject
    {
    }

    public class DecelerateInterpolator : Java.Lang.Object, IInterpolator
    {
    }

    public class AccelerateDecelerateInterpolator : Java.Lang.Object, IInterpolator
    {
    }

    public class LinearInterpolator : Java.Lang.Object, IInterpolator
    {
    }

    public class Animation : Java.Lang.Object
    {
        public interface IAnimationListener : IJavaObject
        {
            void OnAnimationEnd(Animation animation);
            void OnAnimationRepeat(Animation animation);
            void OnAnimationStart(Animation animation);
        }

        public class AnimationStartEventArgs : EventArgs
        {
            public AnimationStartEventArgs(Animation animation) => Animation = animation;

            public Animation Animation { get; }
        }

        public class AnimationEndEventArgs : EventArgs
        {
            public AnimationEndEventArgs(Animation animation) => Animation = animation;

            public Animation Animation { get; }
        }

        IAnimationListener listener;

        public long Duration { get; set; }
        public long StartOffset { get; set; }
        public bool FillAfter { get; set; }
        public int RepeatCount { get; set; }
        public IInterpolator Interpolator { get; set; }
        public bool HasEnded { get; private set; }

        public event EventHandler<AnimationStartEventArgs> AnimationStart;
        public event EventHandler<AnimationEndEventArgs> AnimationEnd;

        public void SetAnimationListener(IAnimationListener listener) => this.listener = listener;

        /// <summary>Runs the animation through: started, then ended.</summary>
        internal void Run()
        {
            // Start and end come at once on the calling thread, ignoring Duration, StartOffset and
            // RepeatCount, so no repeat is ever reported.
            HasEnded = false;
            listener?.OnAnimationStart(this);
            AnimationStart?.Invoke(this, new AnimationStartEventArgs(this));
            HasEnded = true;
            listener?.OnAnimationEnd(this);
            AnimationEnd?.Invoke(this, new AnimationEndEventArgs(this));
        }

        /// <summary>
        /// Does nothing, unlike Android, where cancelling a running animation ends it and tells its
        /// listener.
        /// </summary>
        public void Cancel()
        {
        }
    }

    public class AlphaAnimation : Animation
    {
        public AlphaAnimation(float fromAlpha, float toAlpha)
        {
            FromAlpha = fromAlpha;
            ToAlpha = toAlpha;
        }

        public float FromAlpha { get; }
        public float ToAlpha { get; }
    }

    public class ScaleAnimation : Animation
    {
        public ScaleAnimation(float fromX, float toX, float fromY, float toY, Dimension pivotXType, float pivotXValue, Dimension pivotYType, float pivotYValue)
        {
            // Only the end scales are kept; the start scales and pivot values are dropped.
            ToX = toX;
            ToY = toY;
        }

        public float ToX { get; }
        public float ToY { get; }
    }

    public class RotateAnimation : Animation
    {
        /// <summary>
        /// Both angles are ignored.
        /// </summary>
        public RotateAnimation(float fromDegrees, float toDegrees)
        {
        }
    }

    public static class AnimationUtils
    {
        /// <summary>No animation files are read here: the animation of a resource has no effect but its events.</summary>
        public static Animation LoadAnimation(Context context, int id) => new Animation();
    }
}
