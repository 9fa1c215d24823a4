/*
 * Keeps at most one HUD dialog, reusing it across calls, and chooses which of the bar, the wheel
 * and the image shows. Every public Show variant funnels into ShowDialog. Dismiss and the timeout
 * timer clear CurrentDialog under the same lock, so a timer thread and UI calls do not interleave.
 */
using System;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Jallavik.Plugins.Hud;
using Resource = Jallavik.Plugins.Hud.Droid.Resource;

namespace AndroidHUD
{
    /// <summary>
    /// The HUD that Hud forwards to: one dialog at a time over the given activity, showing a
    /// spinner, a progress value or a status image above a status line. A timeout dismisses the
    /// dialog it was given for. Mask and HUD type only change how the dialog is drawn.
    /// </summary>
    public class AndHUD
    {
        static AndHUD shared;
        /// <summary>
        /// Guards CurrentDialog between callers and the timeout timer's callback.
        /// </summary>
        readonly object dialogLock = new object();

        /// <summary>
        /// Built on first read, and the same instance is returned after that.
        /// </summary>
        public static AndHUD Shared => shared ?? (shared = new AndHUD());

        public Dialog CurrentDialog { get; private set; }

        public void Show(Context context, string status = null, int progress = -1, MaskType maskType = MaskType.Black, TimeSpan? timeout = null, Action clickCallback = null, bool centered = true, Action cancelCallback = null, HudType hudType = HudType.Gradient)
        {
            ShowDialog(context, status, progress, null, timeout);
        }

        public void ShowSuccess(Context context, string status = null, MaskType maskType = MaskType.Black, TimeSpan? timeout = null, Action clickCallback = null, Action cancelCallback = null, HudType hudType = HudType.Gradient)
        {
            ShowDialog(context, status, -1, Resource.Drawable.ic_successstatus, timeout);
        }

        public void ShowError(Context context, string status = null, MaskType maskType = MaskType.Black, TimeSpan? timeout = null, Action clickCallback = null, Action cancelCallback = null, HudType hudType = HudType.Gradient)
        {
            ShowDialog(context, status, -1, Resource.Drawable.ic_errorstatus, timeout);
        }

        public void ShowSuccessWithStatus(Context context, string status, MaskType maskType = MaskType.Black, TimeSpan? timeout = null, Action clickCallback = null, Action cancelCallback = null, HudType hudType = HudType.Gradient)
        {
            ShowSuccess(context, status, maskType, timeout, clickCallback, cancelCallback, hudType);
        }

        public void ShowErrorWithStatus(Context context, string status, MaskType maskType = MaskType.Black, TimeSpan? timeout = null, Action clickCallback = null, Action cancelCallback = null, HudType hudType = HudType.Gradient)
        {
            ShowError(context, status, maskType, timeout, clickCallback, cancelCallback, hudType);
        }

        public void Dismiss(Context context = null)
        {
            lock (dialogLock)
            {
                CurrentDialog?.Dismiss();
                CurrentDialog = null;
            }
        }

        void ShowDialog(Context context, string status, int progress, int? image, TimeSpan? timeout)
        {
            Dialog dialog;
            lock (dialogLock)
            {
                // The open dialog is reused, so a new Show only changes what it shows.
                dialog = CurrentDialog ?? new Dialog(context);
                // A progress below zero with no image means the indeterminate bar: Show's default
                // of -1 shows it, while Show with 40 hides it and shows the wheel at 40.
                dialog.FindViewById<ProgressBar>(Resource.Id.loadingProgressBar).Visibility = image == null && progress < 0 ? ViewStates.Visible : ViewStates.Gone;
                var wheel = dialog.FindViewById<ProgressBar>(Resource.Id.loadingProgressWheel);
                wheel.Visibility = image == null && progress >= 0 ? ViewStates.Visible : ViewStates.Gone;
                wheel.Progress = progress;
                var imageView = dialog.FindViewById<ImageView>(Resource.Id.loadingProgressImage);
                // An image hides both bars; ShowSuccess and ShowError pass -1 with their status
                // icon, so only the icon and the text show.
                imageView.Visibility = image == null ? ViewStates.Gone : ViewStates.Visible;
                if (image != null)
                    imageView.SetImageResource(image.Value);
                var text = dialog.FindViewById<TextView>(Resource.Id.textViewStatus);
                text.Text = status;
                // A null or empty status hides the text line.
                text.Visibility = string.IsNullOrEmpty(status) ? ViewStates.Gone : ViewStates.Visible;
                CurrentDialog = dialog;
                dialog.Show();
            }

            if (timeout != null)
            {
                // Declared first so that the callback can refer to the timer and dispose it.
                Timer timer = null;
                // Due once after the timeout, with an infinite period, so the callback runs one
                // time.
                timer = new Timer(_ =>
                {
                    timer.Dispose();
                    lock (dialogLock)
                    {
                        // Compared by reference: the timer closes the dialog only while it is
                        // still current, and after a Dismiss and a fresh Show it leaves the new
                        // dialog open. Monitor locks are re-entrant, so Dismiss can take the lock
                        // again here.
                        if (CurrentDialog == dialog)
                            Dismiss(context);
                    }
                }, null, timeout.Value, Timeout.InfiniteTimeSpan);
            }
        }
    }
}
