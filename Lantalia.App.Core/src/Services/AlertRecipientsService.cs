/*
 * Fetches a location's alert recipients and reports the outcome over the MvvmCross messenger
 * instead of returning it. The caller's request id travels through the API call into the published
 * message, so subscribers can match each reply to its request.
 */
using System;
using MvvmCross.Plugins.Messenger;
using Lantalia.App.Core.Apis;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Models;

namespace Lantalia.App.Core.Services
{
    public class AlertRecipientsService : IAlertRecipientsService
    {
        private readonly IMvxMessenger _messenger;
        private readonly IAlertRecipientsApi _api;

        public AlertRecipientsService(IMvxMessenger messenger, IAlertRecipientsApi api)
        {
            _messenger = messenger;
            _api = api;
        }

        #region GetAlertRecipients

        private void SendGeneralErrorMessage(int requestId)
        {
            _messenger.Publish(new ApiGeneralErrorMessage(this, requestId));
        }

        public void GetAlertRecipients(int requestId, string locationId)
        {
            _api.GetAlertRecipients(requestId, locationId, OnGetAlertRecipientsSuccess, OnGetAlertRecipientsError);
        }

        /// <summary>
        /// The exception is dropped; subscribers get only the general error message with the
        /// request id.
        /// </summary>
        private void OnGetAlertRecipientsError(int requestId, Exception exception)
        {
            SendGeneralErrorMessage(requestId);
        }

        private void OnGetAlertRecipientsSuccess(int requestId, SettingsRecipientsModel model)
        {
                _messenger.Publish(new ModelNetworkMessage<SettingsRecipientsModel>(this, requestId, model));
        }

        #endregion
    }
}
