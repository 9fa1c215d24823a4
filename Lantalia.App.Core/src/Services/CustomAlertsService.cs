/*
 * Wraps five custom alert API operations in one pattern: fetching one alert or a zone's alerts,
 * and creating, updating or deleting an alert. Each call is forwarded with a success and an error
 * callback, and results come back only as messenger publications. A success publishes a
 * ModelNetworkMessage carrying the request id and model. Every failure drops its exception and
 * publishes an ApiGeneralErrorMessage with the same id, so subscribers tell replies apart by
 * request id.
 */
using System;
using MvvmCross.Plugins.Messenger;
using Lantalia.App.Core.Apis;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Models;

namespace Lantalia.App.Core.Services
{
    public class CustomAlertsService : ICustomAlertsService
    {
        private readonly IMvxMessenger _messenger;
        private readonly ICustomAlertApi _api;

        public CustomAlertsService(IMvxMessenger messenger, ICustomAlertApi api)
        {
            _messenger = messenger;
            _api = api;
        }

        #region GetAlert

        /// <summary>
        /// Returns at once; the alert arrives later as a
        /// ModelNetworkMessage&lt;CustomAlertModel&gt;.
        /// </summary>
        public void GetAlert(int requestId, int alertId)
        {
            _api.GetCustomAlert(requestId, alertId, OnGetAlertSuccess, OnGetAlertError);
        }

        private void OnGetAlertError(int requestId, Exception obj)
        {
            SendGeneralErrorMessage(requestId);
        }

        /// <summary>
        /// Shared by all five error callbacks.
        /// </summary>
        private void SendGeneralErrorMessage(int requestId)
        {
            _messenger.Publish(new ApiGeneralErrorMessage(this, requestId));
        }

        private void OnGetAlertSuccess(int requestId, CustomAlertModel response)
        {
            _messenger.Publish(new ModelNetworkMessage<CustomAlertModel>(this, requestId, response));
        }

        #endregion

        #region GetAlerts

        /// <summary>
        /// The alerts for one zone arrive as a single CustomAlertsModel.
        /// </summary>
        public void GetAlerts(int requestId, int zoneId)
        {
            _api.GetCustomAlerts(requestId, zoneId, OnGetAlertsSuccess, OnGetAlertsError);
        }

        private void OnGetAlertsError(int requestId, Exception obj)
        {
            SendGeneralErrorMessage(requestId);
        }

        private void OnGetAlertsSuccess(int requestId, CustomAlertsModel model)
        {
            _messenger.Publish(new ModelNetworkMessage<CustomAlertsModel>(this, requestId, model));
        }

        #endregion

        #region UpdateAlert

        public void UpdateAlert(int requestId, CustomAlertModel model)
        {
            _api.UpdateCustomAlert(requestId, model, OnUpdateSuccess, OnUpdateError);
        }

        private void OnUpdateError(int requestId, Exception obj)
        {
            SendGeneralErrorMessage(requestId);
        }

        /// <summary>
        /// Update, delete and create all publish the same CustomAlertCrudResultModel message type,
        /// so only the request id shows which operation a result answers.
        /// </summary>
        private void OnUpdateSuccess(int requestId, CustomAlertCrudResultModel model)
        {
           _messenger.Publish(new ModelNetworkMessage<CustomAlertCrudResultModel>(this, requestId, model)); 
        }

        #endregion

        #region DeleteCustomAlert
        public void DeleteAlert(int requestId, int alertId)
        {
            _api.DeleteCustomAlert(requestId, alertId, OnDeleteSuccess, OnDeleteError);
        }

        private void OnDeleteError(int requestId, Exception obj)
        {
            SendGeneralErrorMessage(requestId);
        }

        private void OnDeleteSuccess(int requestId, CustomAlertCrudResultModel obj)
        {
             _messenger.Publish(new ModelNetworkMessage<CustomAlertCrudResultModel>(this, requestId, obj));
        }

        #endregion

        public void CreateAlert(int requestId, CustomAlertModel model)
        {
            _api.CreateCustomAlert(requestId, model, OnCreateSuccess, OnCreateError);
        }

        private void OnCreateError(int requestId, Exception obj)
        {
            SendGeneralErrorMessage(requestId); 
        }

        private void OnCreateSuccess(int requestId, CustomAlertCrudResultModel model)
        {
            _messenger.Publish(new ModelNetworkMessage<CustomAlertCrudResultModel>(this, requestId, model));
        }
    }
}
