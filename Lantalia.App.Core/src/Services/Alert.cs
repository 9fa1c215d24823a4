/*
 * Static helpers that show modal alerts with localized button labels through the alert service
 * from the MvvmCross container. Each public method builds one or two AlertButton instances,
 * attaches the optional caller actions and passes them to Show, so a null action gives a button
 * that only dismisses the alert. Both browser variants go through ShowBrowserInternal. It offers
 * to open a URL in an external browser and shows a second alert when the device cannot open one.
 */
using System;
using MvvmCross.Platform;
using Jallavik.Plugin.Alert.Abstractions;
using Lantalia.App.Core.Resources.LocalStrings;
using Xamarin.Essentials.Interfaces;

namespace Lantalia.App.Core.Services
{
    public static class Alert
    {
        /// <summary>
        /// Expression-bodied, so the container is queried on every call rather than once. The alert
        /// service must be registered before any method here runs.
        /// </summary>
        private static Jallavik.Plugin.Alert.Abstractions.IAlert AlertService => Mvx.Resolve<Jallavik.Plugin.Alert.Abstractions.IAlert>();

        public static void ShowOk(string title, string message, Action action = null )
        {
            AlertService.Show(
                title,
                message,
                new AlertButton(LocalStrings.GenericOK, action));
        }

        public static void ShowTurnOffCancel(string title, string message, Action mainButtonAction = null, Action cancelAction = null )
        {
            var okButton = new AlertButton(LocalStrings.GenericTurnOff, mainButtonAction);
            var cancelButton = new AlertButton(LocalStrings.GenericCANCEL, cancelAction);

            AlertService.Show(title, message, okButton, cancelButton);
        }

        public static void ShowYesNo(string title, string message, Action yesAction = null, Action noAction = null)
        {
            var yesButton = new AlertButton(LocalStrings.GenericYes, yesAction);
            var noButton = new AlertButton(LocalStrings.GenericNo, noAction);

            AlertService.Show(title, message, yesButton, noButton);
        }

        public static void ShowOkCancel(string title, string message, Action mainButtonAction = null, Action cancelAction = null)
        {
            var yesButton = new AlertButton(LocalStrings.GenericOK, mainButtonAction);
            var noButton = new AlertButton(LocalStrings.GenericCANCEL, cancelAction);

            AlertService.Show(title, message, yesButton, noButton);
        }

	    public static void ShowBrowser(string url, Action preShowUrlAction = null)
	    {
			ShowBrowserInternal(LocalStrings.GenericOpenInBrowserMessageTitle, LocalStrings.GenericOpenBrowserMessage, url, LocalStrings.GenericOK, preShowUrlAction);
        }

        public static void ShowBrowserFeature(string message)
        {
            // The URL comes from the shared external configuration, and the open-in-browser title
            // text becomes the label of the confirm button.
            ShowBrowserInternal(LocalStrings.GenericFeatureNotAvailable, message, ExternalConfigurations.SharedConfig.Instance.WebPortalLink, LocalStrings.GenericOpenInBrowserMessageTitle);
        }

        private static void ShowBrowserInternal(string title, string message, string url, string mainButtonText, Action preShowUrlAction = null )
	    {
		    var theMainButtonText = mainButtonText;

		    // The confirm button runs preShowUrlAction before the browser is launched, then opens
		    // the URL externally. A FeatureNotSupportedException is turned into a follow-up alert
		    // that reuses the same title.
		    var yesButton = new AlertButton(theMainButtonText, async () =>
	        {
		        preShowUrlAction?.Invoke();
                try
		        {
			        await Mvx.Resolve<IBrowser>().OpenAsync(url, Xamarin.Essentials.BrowserLaunchMode.External);
		        }
				catch (Xamarin.Essentials.FeatureNotSupportedException)
		        {
			        // Feature not supported on device
				        AlertService.Show(title, LocalStrings.GenericFeatureNotAvailable, new AlertButton(LocalStrings.GenericOK));
		        }
	        });
	        // The cancel button carries no action, so it only closes the alert.
	        var noButton = new AlertButton(LocalStrings.GenericCANCEL);
	        AlertService.Show(title, message, yesButton, noButton);
        }
    }
}
