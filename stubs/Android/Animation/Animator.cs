// Stands in for Android.Animation of Mono.Android: nothing is drawn, so an animator runs at
// once when it starts: the animated value jumps to its last value (an object animator sets the
// view property it names) and the update and end events are raised.
using System;
using System.Collections.Generic;
using Android.Views;
using Android.Views.Animations;

namespace Android.Animation
{
    public interface ITimeInterpolator : Android.Runtime.IJavaObject
    {
    }

    public abstract class Animator : Java.Lang.Object
    {
        public class AnimationEndEventArgs : EventArgs
        {
            public AnimationEndEventArgs(Animator animation) => Animation = animation;

            public Animator Animation { get; }
        }

        public long Duration { get; private set; }

        public bool IsRunning { get; private set; }

        public event EventHandler<AnimationEndEventArgs> AnimationEnd;

        public virtual Animator SetDuration(long duration)
        {
            // A negative duration is kept in this stub; the real ValueAnimator throws for it.
            Duration = duration;
            return this;
        }

        public virtual void SetInterpolator(IInterpolator value)
        {
        }

        public virtual void Start()
        {
            IsRunning = true;
            RunToEnd();
            IsRunning = false;
            AnimationEnd?.Invoke(this, new AnimationEndEventArgs(this));
        }

        public virtual void Cancel()
        {
        }

        public void RemoveAllListeners() => AnimationEnd = null;

        protected abstract void RunToEnd();
    }

    public class ValueAnimator : Animator
    {
        public class AnimatorUpdateEventArgs : EventArgs
        {
            public AnimatorUpdateEventArgs(ValueAnimator animation) => Animation = animation;

            public ValueAnimator Animation { get; }
        }

        object[] values = new object[0];

        public Java.Lang.Object AnimatedValue { get; private set; }

        public event EventHandler<AnimatorUpdateEventArgs> Update;

        public static ValueAnimator OfInt(params int[] values)
            => new ValueAnimator { values = Array.ConvertAll(values, v => (object)v) };

        public static ValueAnimator OfFloat(params float[] values)
            => new ValueAnimator { values = Array.ConvertAll(values, v => (object)v) };

        protected void SetValues(float[] floats) => values = Array.ConvertAll(floats, v => (object)v);

        protected override void RunToEnd()
        {
            if (values.Length == 0)
                return;
            var last = values[values.Length - 1];
            AnimatedValue = last is int i ? new Java.Lang.Integer(i) : new Java.Lang.Float((float)last);
            OnAnimatedValue();
            Update?.Invoke(this, new AnimatorUpdateEventArgs(this));
        }

        protected virtual void OnAnimatedValue()
        {
        }

        public void RemoveAllUpdateListeners() => Update = null;

        public new ValueAnimator SetDuration(long duration)
        {
            base.SetDuration(duration);
            return this;
        }
    }

    public sealed class ObjectAnimator : ValueAnimator
    {
        View target;
        string propertyName;

        public static ObjectAnimator OfFloat(Java.Lang.Object target, string propertyName, params float[] values)
        {
            var animator = new ObjectAnimator { target = target as View, propertyName = propertyName };
            animator.SetValues(values);
            return animator;
        }

        protected override void OnAnimatedValue()
        {
            if (target == null)
                return;
            var value = (float)AnimatedValue;
            // Only these four names are applied here. The real ObjectAnimator sets any property
            // that has a matching setter, such as scaleX.
            switch (propertyName)
            {
                case "alpha": target.Alpha = value; break;
                case "rotation": target.Rotation = value; break;
                case "x": target.SetX(value); break;
                case "y": target.SetY(value); break;
            }
        }
    }

    public sealed class AnimatorSet : Animator
    {
        readonly List<Animator> animators = new List<Animator>();

        public void Play(Animator anim) => animators.Add(anim);

        public override Animator SetDuration(long duration)
        {
            animators.ForEach(a => a.SetDuration(duration));
            return base.SetDuration(duration);
        }

        protected override void RunToEnd() => animators.ForEach(a => a.Start());
    }
}
