/*
 * Shows modal Android alert dialogs with one to three buttons on the current activity, through
 * callback-style Show overloads or through ShowAsync overloads that wrap them in a task. Every
 * dialog is built by SetupAlert and shown on the activity's UI thread, so callers may call from
 * any thread. The async overloads complete their task from the button handler, and the two- and
 * three-button forms yield the tapped button's title.
 */
using Android.App;
using Android.Content;
using Android.OS;
using System;
using System.Threading.Tasks;
using Plugin.CurrentActivity;
using Jallavik.Plugin.Alert.Abstractions;

namespace Jallavik.Plugin.Alert
{
    /// <summary>
    /// Implementation for Alert
    /// </summary>
    public class AlertImplementationAndroid : IAlert
    {
        [Obsolete("Show is deprecated, please use ShowAsync instead.")]
        public void Show(string title, string message, AlertButton button)
        {
            // Dialog creation is posted to the UI thread, so this returns before the dialog is
            // shown or any button is tapped.
            Activity.RunOnUiThread(() => SetupAlert(title, message)
                .SetPositiveButton(button.Title, (s, e) => button.Action())
                .Create().Show());
        }

        [Obsolete("Show is deprecated, please use ShowAsync instead.")]
        public void Show(string title, string message, AlertButton button1, AlertButton button2)
        {
            // button1 takes the positive role and button2 the negative role, so their on-screen
            // order follows the platform's placement of those roles.
            Activity.RunOnUiThread(() => SetupAlert(title, message)
                .SetPositiveButton(button1.Title, (s, e) => button1.Action())
                .SetNegativeButton(button2.Title, (s, e) => button2.Action())
                .Create().Show());
        }

        [Obsolete("Show is deprecated, please use ShowAsync instead.")]
        public void Show(string title, string message, AlertButton button1, AlertButton button2, AlertButton button3)
        {
            Activity.RunOnUiThread(() => SetupAlert(title, message)
                .SetPositiveButton(button1.Title, (s, e) => button1.Action())
                .SetNegativeButton(button2.Title, (s, e) => button2.Action())
                .SetNeutralButton(button3.Title, (s, e) => button3.Action())
                .Create().Show());
        }

        public Task ShowAsync(string title, string message, string button1)
        {
            var tcs = new TaskCompletionSource<object>();
            // The task completes only when this button is tapped, and its result is always null.
            Show(title, message, new AlertButton(button1, () => tcs.SetResult(null)));
            return tcs.Task;
        }

        public Task<string> ShowAsync(string title, string message, string button1, string button2)
        {
            var tcs = new TaskCompletionSource<string>();
            // If two titles are equal, for example "OK" and "OK", the result cannot tell which
            // button was tapped.
            Show(title, message,
                new AlertButton(button1, () => tcs.SetResult(button1)),
                new AlertButton(button2, () => tcs.SetResult(button2)));
            return tcs.Task;
        }

        public Task<string> ShowAsync(string title, string message, string button1, string button2, string button3)
        {
            var tcs = new TaskCompletionSource<string>();
            Show(title, message,
                new AlertButton(button1, () => tcs.SetResult(button1)),
                new AlertButton(button2, () => tcs.SetResult(button2)),
                new AlertButton(button3, () => tcs.SetResult(button3)));
            return tcs.Task;
        }

        static Android.App.AlertDialog.Builder SetupAlert(string alertTitle, string alertMessage)
        {
            var alert = new Android.App.AlertDialog.Builder(Activity);
            alert.SetTitle(alertTitle);
            // With cancel disabled, only a button closes the dialog, so a back press cannot leave
            // a ShowAsync task uncompleted.
            alert.SetCancelable(false);
            // A null or empty message gives a dialog with only a title and buttons.
            if (!string.IsNullOrEmpty(alertMessage))
            {
                alert.SetMessage(alertMessage);
            }            
            return alert;
        }

        /// <summary>
        /// This is read again on each call, so every dialog attaches to whatever activity is
        /// current at that moment.
        /// </summary>
        static Activity Activity => CrossCurrentActivity.Current.Activity;        
    }
}
