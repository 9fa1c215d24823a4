/*
 * Android version of IHud that hands every show call to AndHUD.Shared, always passing the activity
 * that is current at call time as the context. One lazily created object is exposed through
 * Instance. Dismiss either closes the shared dialog at once or, for Success and Error, swaps the
 * spinner for a status icon and text on the current dialog and closes it one second later from a
 * timer. While that timer is pending, _isDismissing makes plain Dismiss calls do nothing. Toast
 * methods throw and Update does nothing.
 */
using Plugin.CurrentActivity;
using System;
using System.Timers;
using Android.Content;
using AndroidHUD;

namespace Jallavik.Plugins.Hud.Droid
{
    public class Hud : IHud
    {
        /// <summary>
        /// Backing field for Instance; null until the property is first read.
        /// </summary>
        static Hud instance;

        public static Hud Instance
        {
            get
            {
                // Created on first access; every later read returns the same object.
                if (instance == null)
                {
                    instance = new Hud();
                }
                return instance;
            }
        }

        /// <summary>
        /// Forwards unchanged apart from adding the current activity as context.
        /// </summary>
        public void Show(string status = null, HudType hudType = HudType.Gradient, TimeSpan? timeout = null)
        {
            AndHUD.Shared.Show(_parentActivity, status, hudType: hudType, timeout: timeout);
        }

        /// <summary>
        /// Overload taking a mask type, progress value, centering and click and cancel callbacks
        /// instead of a HudType; all are forwarded unchanged to AndHUD.
        /// </summary>
        public void Show(string status = null, int progress = -1, MaskType maskType = MaskType.Black, TimeSpan? timeout = null, Action clickCallback = null, bool centered = true, Action cancelCallback = null)
        {
            AndHUD.Shared.Show(_parentActivity, status, progress, maskType, timeout: timeout, clickCallback: clickCallback, centered: centered, cancelCallback: cancelCallback);
        }

        public void ShowSuccess(string status = null, HudType hudType = HudType.Gradient, TimeSpan? timeout = null, Action clickCallback = null, Action cancelCallback = null)
        {
            AndHUD.Shared.ShowSuccess(_parentActivity, status, hudType: hudType, timeout: timeout, clickCallback: clickCallback, cancelCallback: cancelCallback);
        }

        public void ShowError(string status = null, HudType hudType = HudType.Gradient, TimeSpan? timeout = null, Action clickCallback = null, Action cancelCallback = null)
        {
            AndHUD.Shared.ShowError(_parentActivity, status, hudType: hudType, timeout: timeout, clickCallback: clickCallback, cancelCallback: cancelCallback);
        }

        public void ShowSuccessWithStatus(string status, HudType hudType = HudType.Gradient, TimeSpan? timeout = null, Action clickCallback = null, Action cancelCallback = null)
        {
            AndHUD.Shared.ShowSuccessWithStatus(_parentActivity, status, hudType: hudType, timeout: timeout, clickCallback: clickCallback, cancelCallback: cancelCallback);
        }

        public void ShowErrorWithStatus(string status, HudType hudType = HudType.Gradient, TimeSpan? timeout = null, Action clickCallback = null, Action cancelCallback = null)
        {
            AndHUD.Shared.ShowErrorWithStatus(_parentActivity, status, hudType: hudType, timeout: timeout, clickCallback: clickCallback, cancelCallback: cancelCallback);
        }

        /// <summary>
        /// Toasts are not offered here, so shared code must not call these on Android or it gets
        /// NotSupportedException.
        /// </summary>
        public void ShowToast(string status, HudType hudType = HudType.Gradient, TimeSpan? timeout = null, bool centered = true, Action clickCallback = null, Action cancelCallback = null)
        {
            throw new NotSupportedException();
        }

        public void ShowSuccessToast(string status, HudType hudType = HudType.Gradient, TimeSpan? timeout = null, Action clickCallback = null, Action cancelCallback = null)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Does nothing, so the text of a showing HUD changes in this class only through Dismiss
        /// with Success or Error.
        /// </summary>
        public void Update(string status)
        {
            // Un-used in android
        }

        /// <summary>
        /// True only when AndHUD holds a dialog and that dialog is on screen; a dialog that exists
        /// but is hidden counts as not displaying.
        /// </summary>
        public bool IsDisplaying()
        {
            return AndHUD.Shared.CurrentDialog != null && AndHUD.Shared.CurrentDialog.IsShowing;
        }

        /// <summary>
        /// True while a delayed dismiss is pending; it keeps a plain Dismiss from closing the
        /// dialog early, so the success or error icon stays up for its full second.
        /// </summary>
        bool _isDismissing;
        /// <summary>
        /// With no current dialog nothing happens, whatever dismissType is.
        /// </summary>
        public void Dismiss(string status = null, DismissType dismissType = DismissType.Nothing)
        {
            if (AndHUD.Shared.CurrentDialog != null)
            {
                var view = AndHUD.Shared.CurrentDialog;

                if (dismissType == DismissType.Success)
                {
                    // Hides the spinner and shows the success drawable on the current dialog,
                    // which assumes the dialog's layout contains these views.
                    view.FindViewById<Android.Widget.ProgressBar>(Resource.Id.loadingProgressBar).Visibility = Android.Views.ViewStates.Gone;
                    view.FindViewById<Android.Widget.ImageView>(Resource.Id.loadingProgressImage).SetImageResource(Resource.Drawable.ic_successstatus);
                    view.FindViewById<Android.Widget.ImageView>(Resource.Id.loadingProgressImage).Visibility = Android.Views.ViewStates.Visible;

                    // A null or empty status makes the text Invisible rather than Gone, so it
                    // still keeps its space in the layout.
                    if (string.IsNullOrEmpty(status))
                    {
                        view.FindViewById<Android.Widget.TextView>(Resource.Id.textViewStatus).Visibility = Android.Views.ViewStates.Invisible;
                    }
                    else { 
                        view.FindViewById<Android.Widget.TextView>(Resource.Id.textViewStatus).Visibility = Android.Views.ViewStates.Visible;
                        view.FindViewById<Android.Widget.TextView>(Resource.Id.textViewStatus).Text = status;
                    }

                    // The dialog is not closed here; the timer closes it after 1000 ms so the
                    // success state can be seen.
                    StartDismissTimer(TimeSpan.FromMilliseconds(1000));
                }
                else if (dismissType == DismissType.Error)
                {
                    // Same steps as the success branch, but with the error drawable.
                    view.FindViewById<Android.Widget.ProgressBar>(Resource.Id.loadingProgressBar).Visibility = Android.Views.ViewStates.Gone;
                    view.FindViewById<Android.Widget.ImageView>(Resource.Id.loadingProgressImage).SetImageResource(Resource.Drawable.ic_errorstatus);
                    view.FindViewById<Android.Widget.ImageView>(Resource.Id.loadingProgressImage).Visibility = Android.Views.ViewStates.Visible;

                    if (string.IsNullOrEmpty(status))
                    {
                        view.FindViewById<Android.Widget.TextView>(Resource.Id.textViewStatus).Visibility = Android.Views.ViewStates.Invisible;
                    }
                    else { 
                        view.FindViewById<Android.Widget.TextView>(Resource.Id.textViewStatus).Visibility = Android.Views.ViewStates.Visible;
                        view.FindViewById<Android.Widget.TextView>(Resource.Id.textViewStatus).Text = status;
                    }

                    StartDismissTimer(TimeSpan.FromMilliseconds(1000));
                }
                else
                {
                    // Closes at once only when no timer is pending; for example, Dismiss(Success)
                    // followed by Dismiss() half a second later leaves the icon up until the timer
                    // closes the dialog.
                    if (!_isDismissing)
                    {
                        AndHUD.Shared.Dismiss(_parentActivity);
                    }
                }
            }
        }

        /// <summary>
        /// One-shot delay: a new timer fires once after duration, stops itself, clears
        /// _isDismissing and closes the current dialog.
        /// </summary>
        void StartDismissTimer(TimeSpan duration)
        {
            _isDismissing = true;
            var delayTimer = new System.Timers.Timer();
            // Interval is in milliseconds; the 1000 ms span from Dismiss gives an Interval of
            // 1000.
            delayTimer.Interval = duration.TotalMilliseconds;
            delayTimer.Elapsed += (sender, e) =>
            {
                // Stopping first matters because AutoReset defaults to true and the timer would
                // otherwise fire again every interval.
                delayTimer.Stop();
                _isDismissing = false;
                AndHUD.Shared.Dismiss(_parentActivity);
            };
            delayTimer.Start();
        }

        /// <summary>
        /// Read fresh on each use, so AndHUD always gets the activity in front at that moment
        /// rather than one stored earlier.
        /// </summary>
        static Context _parentActivity
        {
            get
            {
                return CrossCurrentActivity.Current.Activity;
            }
        }
    }
}
