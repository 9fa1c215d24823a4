/*
 * Shows Android alert dialogs with one, two or three buttons, each wired to an action the caller
 * supplies, on the current activity's UI thread. The Show overloads build a dialog through
 * SetupAlert and attach buttons to the positive, negative and neutral slots in argument order. The
 * ShowAsync overloads wrap plain button titles in AlertButton objects whose actions complete a
 * TaskCompletionSource, so callers can await the tapped button. Every Show returns before the
 * dialog appears, because its work is queued to the UI thread.
 */
using System;
using System.Threading.Tasks;
using Jallavik.Plugin.Alert.Abstractions;
using Android.App;
using Android.Content;

namespace Jallavik.Plugin.Alert
{
    public class AlertImplementation : IAlert
    {
        public void Show(string title, string message, AlertButton button)
        {
            // Android dialogs must be built and shown on the UI thread, so the work is posted
            // there and Show returns at once, long before any button is tapped.
            Activity.RunOnUiThread(() =>
            {
                Android.App.AlertDialog.Builder builder = SetupAlert(title, message);

                builder.SetPositiveButton(button.Title, new EventHandler<DialogClickEventArgs>((sender, e) => {
                    button.Action.Invoke();
                })).Create().Show();
            });
        }

        public void Show(string title, string message, AlertButton button1, AlertButton button2)
        {
            Activity.RunOnUiThread(() =>
            {
                Android.App.AlertDialog.Builder builder = SetupAlert(title, message);

                // button1 fills the positive slot and button2 the negative slot.
                builder.SetPositiveButton(button1.Title, new EventHandler<DialogClickEventArgs>((sender, e) => {
                    button1.Action.Invoke();
                }));
                builder.SetNegativeButton(button2.Title, new EventHandler<DialogClickEventArgs>((sender, e) => {
                    button2.Action.Invoke();
                }));

                builder.Create().Show();
            });
        }

        public void Show(string title, string message, AlertButton button1, AlertButton button2, AlertButton button3)
        {
            Activity.RunOnUiThread(() =>
            {
                Android.App.AlertDialog.Builder builder = SetupAlert(title, message);
                builder.SetPositiveButton(button1.Title, new EventHandler<DialogClickEventArgs>((sender, e) => {
                    button1.Action.Invoke();
                }));
                builder.SetNegativeButton(button2.Title, new EventHandler<DialogClickEventArgs>((sender, e) => {
                    button2.Action.Invoke();
                }));
                // The third button fills the neutral slot, alongside the positive and negative
                // ones set just above.
                builder.SetNeutralButton(button3.Title, new EventHandler<DialogClickEventArgs>((sender, e) => {
                    button3.Action.Invoke();
                }));

                builder.Create().Show();
            });
        }

        public Task ShowAsync(string title, string message, string button1)
        {
            // The returned task finishes only when the button's action runs; the dialog is made
            // non-cancelable in SetupAlert, so dismissing it without a tap does not complete the
            // task.
            var tcs = new TaskCompletionSource<object>();
            AlertButton ab1 = new AlertButton(button1, new Action(() => { tcs.SetResult(null); }));

            Show(title, message, ab1);
            return tcs.Task;
        }

        public Task<string> ShowAsync(string title, string message, string button1, string button2)
        {
            var tcs = new TaskCompletionSource<string>();
            // Each action completes the task with its own title, which lets the caller tell which
            // button was chosen; two buttons with the same title give the same result.
            AlertButton ab1 = new AlertButton(button1, new Action(() => { tcs.SetResult(button1); }));
            AlertButton ab2 = new AlertButton(button2, new Action(() => { tcs.SetResult(button2); }));

            Show(title, message, ab1, ab2);
            return tcs.Task;
        }
        public Task<string> ShowAsync(string title, string message, string button1, string button2, string button3)
        {
            var tcs = new TaskCompletionSource<string>();
            AlertButton ab1 = new AlertButton(button1, new Action(() => { tcs.SetResult(button1); }));
            AlertButton ab2 = new AlertButton(button2, new Action(() => { tcs.SetResult(button2); }));
            AlertButton ab3 = new AlertButton(button3, new Action(() => { tcs.SetResult(button3); }));

            Show(title, message, ab1, ab2,ab3);
            return tcs.Task;
        }

        /// <summary>
        /// Binds the builder to the current activity and makes it non-cancelable, so the back key
        /// and taps outside the dialog do not close it. The message is set only when it is neither
        /// null nor empty, so a null or empty message leaves a dialog with a title only.
        /// </summary>
        private static AlertDialog.Builder SetupAlert(string alertTitle, string alertMessage)
        {
            AlertDialog.Builder alertBox = new AlertDialog.Builder(Activity);

            alertBox.SetTitle(alertTitle);
            alertBox.SetCancelable(false);
            if (!String.IsNullOrEmpty(alertMessage))
            {
                alertBox.SetMessage(alertMessage);
            }

            return alertBox;
        }
        
        /// <summary>
        /// The activity is looked up again on every access, so each dialog attaches to whichever
        /// activity is current at that moment.
        /// </summary>
        private static Activity Activity { get { return global::Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity; } }
    }
}
