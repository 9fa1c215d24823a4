/*
 * Loads the notification email addresses for one location and exposes them as a list of
 * per-recipient item view models for binding. Init stores the location id and starts Refresh,
 * which clears the list, calls the settings facade with the current user and tokens, and builds
 * one item per returned email. A messenger subscription made in the constructor also replaces the
 * list when a recipients message for the same location arrives. Failures go through base-class
 * hooks that are overridden here to show alerts, publish analytics or server-error messages, and
 * close the touch view.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using Jallavik.Localisation;
using Lantalia.App.Core.Enums;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Models;
using Lantalia.App.Core.Services;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.RequestResponses.App;

namespace Lantalia.App.Core.ViewModels
{
    public class SettingsAlertRecipientsViewModel : SettingsViewModelBase
    {
        private readonly ISettingsFacade _settingsFacade;
        private readonly MvxSubscriptionToken _getToken;
        private readonly MvxSubscriptionToken _crudToken;
        private string _locationId;
        private List<SettingsAlertRecipientViewModel> _recipients;

        public SettingsAlertRecipientsViewModel(ISettingsFacade settingsFacade, IAnalyticsService analyticsService)
            : base(analyticsService)
        {
            _settingsFacade = settingsFacade;
            // The token is kept in a field because MvvmCross messenger subscriptions stay active
            // only while their token is referenced.
            _getToken = MvxMessenger.SubscribeOnMainThread<ModelNetworkMessage<SettingsRecipientsModel>>(OnAlertRecipientsSuccess);
            Title = "GenericNotifications".Local().ToUpper();
            SectionHeader = "GenericContacts".Local();
        }

        public void Init(string locationId)
        {
            LocationId = locationId;
            // The Task from Refresh is not awaited, so Init returns before the response arrives
            // and Recipients is filled in later.
            Refresh();
        }

        private async Task Refresh()
        {
            // Setting the list to null first clears any list shown for a previous load while the
            // request is in flight.
            Recipients = null;
            PreApiCall();

            var response = await _settingsFacade.GetNotificationEmails(new SettingsBaseRequest
            {
                LocationId = LocationId,
                UserId = CoreConfigSettings.UserId,
                AccessToken = CoreConfigSettings.AccessTokenInMemory,
                RefreshToken = LocalDataStore.GetCurrentRefreshToken()
            });

            if (response.Status == ResponseStatus.Success)
            {
                var emails = response.Content.Emails;
                // An empty email list counts as a failure: an analytics event is published,
                // FailedAPICall gets User_Details_Not_Found, and Recipients stays null.
                if (emails.Count == 0)
                {
                    MvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "API Request", "Error:", "No Email Contacts"));
					await FailedAPICall(ErrorCode.User_Details_Not_Found, ResponseStatus.Fail);
                }
                else
                {
                    // Each item records its position and the list size; for emails ["a", "b"] the
                    // items get Currentindex 0 and 1 and TotalItems 2, and RecipientId is always
                    // 0.
                    Recipients = emails.Select((x, i) => new SettingsAlertRecipientViewModel(this, new SettingsRecipientModel
                        {
                            RecipientId = 0,
                            RecipientEmail = x,
                            Currentindex = i,
                            TotalItems = emails.Count
                        })).ToList();
                    // OAuth tokens are updated from the response only in this non-empty success
                    // branch.
                    UpdateOAuthTokensIfRequired(response);
                }
                PostApiCall();
            }
            else
            {
                // The first entry of ErrorResponse supplies the code for both the analytics event
                // and FailedAPICall.
                MvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "API Request", "Error:", response.ErrorResponse[0].Code.ToString()));
                FailedAPICall(response.ErrorResponse[0].Code, response.Status, true);
                PostApiCall();
            }
        }

        protected override void TimeOutStatus()
        {
            // If an IIsAndroidService can be resolved, the timeout alert is shown as a push popup;
            // otherwise it is shown as a toast.
            var alertType = Mvx.CanResolve<IIsAndroidService>()
                            ? AlertPopupType.Push
                            : AlertPopupType.Toast;
            Alert.ShowAlert("GenericServerErrorMessageTitle", "GenericServiceTimeOutMessage", alertType);
            CloseTouchView();
        }

        protected override void InternalErrorStatus(ResponseStatus status, string internalErrorTitle = "GenericWarning",
            string internalErrorMsg = "GenericServerErrorMessage")
        {
            APIRequestWarningWithPopup(status);
            CloseTouchView();
        }

        protected override void UnknownErrorStatus(ResponseStatus status)
        {
            MvxMessenger.Publish<AnalyticsTrackEventMessage>(new AnalyticsTrackEventMessage(this, "API Request", "Error:", status.ToString()));
            MvxMessenger.Publish(new ServerErrorMessage(this));
            CloseTouchView();
        }

        private void OnAlertRecipientsSuccess(ModelNetworkMessage<SettingsRecipientsModel> message)
        {
            // Messages for any other location are ignored, so only the list for the current
            // LocationId is replaced.
            if (message.Model.LocationId != _locationId)
                return;

            // The whole list is replaced through the setter, which raises the change notification
            // for Recipients.
            Recipients = message.Model.Recipients.Select(model => new SettingsAlertRecipientViewModel(this, model)).ToList();
        }

        #region Data binding

        public string LocationId
        {
            get { return _locationId; }
            set
            {
                _locationId = value; 
                RaisePropertyChanged(() => LocationId);
            }
        }

        public List<SettingsAlertRecipientViewModel> Recipients
        {
            get { return _recipients; }
            set
            {
                _recipients = value; 
                RaisePropertyChanged(() => Recipients);
            }
        }
        #endregion
    }
}
