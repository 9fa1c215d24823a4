/*
 * Reports failed server requests. Each failure is published as an analytics track event in the
 * "API Request" category, and the iOS network activity indicator is turned off. The two
 * AnalyticsFailureMessage overloads differ only in where the event label comes from: the
 * response's status code or a ResponseStatus value. APIRequestWarningWithPopup also shows a
 * user-facing alert.
 */
using System;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using RestSharp.Shim;
using Lantalia.App.Core.Enums;
using Lantalia.App.Core.Messages;
using Lantalia.DataServices.Facades.Models;

namespace Lantalia.App.Core.Services
{
    internal class AnalyticsService : IAnalyticsService
    {
        private readonly IMvxMessenger _mvxMessenger;
        
        public AnalyticsService(IMvxMessenger mvxMessenger)
        {
            _mvxMessenger = mvxMessenger;
        }

        public void AnalyticsFailureMessage(object sender, DataResponse<Exception> obj)
        {
            // The sender's runtime class name goes into the text. When called from
            // APIRequestWarningWithPopup the sender is this service, so the text reads " Failed -
            // AnalyticsService: ...".
            var logMessage = " Failed - " + sender.GetType().Name + ": There was a failure getting a response from the server.";

            _mvxMessenger.Publish(new AnalyticsTrackEventMessage(sender, "API Request", logMessage,
                obj.StatusCode.ToString(), 0));

            NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, false);
        }

        public void AnalyticsFailureMessage(object sender, ResponseStatus status)
        {
            var logMessage = " Failed - " + sender.GetType().Name + ": There was a failure getting a response from the server.";

            _mvxMessenger.Publish(new AnalyticsTrackEventMessage(sender, "API Request", logMessage,
                status.ToString(), 0));

            NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, false);
        }

        protected virtual void APIRequestWarningWithPopup(DataResponse<Exception> obj)
        {
            AnalyticsFailureMessage(this, obj);

            // Android, detected by a registered IIsAndroidService, gets a Warning popup; other
            // platforms get an Error popup.
            var alertType = Mvx.CanResolve<IIsAndroidService>() ? AlertPopupType.Warning : AlertPopupType.Error;

            // Pop up an error alert saying something went wrong on the server
            Mvx.Resolve<IAlert>().ShowAlert("GenericServerErrorMessageTitle",
                                            "GenericServerErrorMessage", alertType);        
        }
    }
}
