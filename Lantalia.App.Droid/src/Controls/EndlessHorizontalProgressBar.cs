/*
 * A horizontal progress bar that never finishes: while it is visible, a timer advances its
 * progress in a repeating loop, and hiding or detaching the view stops that timer. Start and Stop
 * share the single timer field and each acts only when that field is null or set, so repeated
 * calls have no extra effect.
 */
using System;
using System.Timers;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Lantalia.App.Droid.Controls
{
    [Register("lantalia.app.droid.controls.EndlessHorizontalProgressBar")]
    public class EndlessHorizontalProgressBar : ProgressBar
    {
        /// <summary>
        /// Null whenever the bar is stopped; Start creates it and Stop disposes it and clears it
        /// again.
        /// </summary>
        private Timer timer;

        public EndlessHorizontalProgressBar(Context context) : base(context)
        {
            Initialise();
        }

        /// <summary>
        /// Passing the horizontal style attribute as the default style makes the bar draw as a
        /// horizontal bar when it is inflated from a layout.
        /// </summary>
        public EndlessHorizontalProgressBar(Context context, IAttributeSet attrs)
            : base(context, attrs, Android.Resource.Attribute.ProgressBarStyleHorizontal)
        {
            Initialise();
        }

        public EndlessHorizontalProgressBar(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialise();
        }

        /// <summary>
        /// Used when wrapping an existing Java object; unlike the other constructors it does not
        /// start the timer.
        /// </summary>
        protected EndlessHorizontalProgressBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        private void Initialise()
        {
            Max = 100;

            if (Visibility == ViewStates.Visible)
                Start();
        }

        private void Start()
        {
            if (timer == null)
            {
                timer = new Timer();
                timer.Interval = 40;
                // Each 40 ms tick adds 2 and wraps at Max, so with Max 100 a full sweep takes 50
                // ticks, about two seconds: 98 + 2 = 100, and 100 % 100 = 0.
                timer.Elapsed += (object sender, ElapsedEventArgs e) => { Progress = (Progress + 2) % Max; };
                timer.Start();
            }
        }

        private void Stop()
        {
            if (timer != null)
            {
                timer.Stop();
                timer.Dispose();
                timer = null;
            }            
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            if (Visibility == ViewStates.Visible)
                Start();
        }

        protected override void OnDetachedFromWindow()
        {
            // The timer is stopped on detach so it does not keep running for a view that is no
            // longer in a window.
            Stop();
            base.OnDetachedFromWindow();
        }

        public override ViewStates Visibility
        {
            get { return base.Visibility; }
            set
            {
                base.Visibility = value;

                if (Visibility == ViewStates.Visible)
                    Start();
                else
                {                    
                    // Resetting progress means the next Start begins the sweep from zero.
                    Progress = 0;
                    Stop();
                }
            }
        }
    }
}
