/*
 * Base view model for settings screens that closes itself when a CloseViewMessage arrives and
 * turns failed API calls into alerts, analytics events or navigation. Every constructor resolves
 * an IAlert and subscribes to CloseViewMessage on the main thread, keeping the token so the
 * handler can unsubscribe. FailedAPICall sends each error code to one handler, most of which are
 * virtual so subclasses can replace them. PreApiCall is meant to run before a request and
 * PostApiCall after it, since they share the request id held in _settingsRequest.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Core.ViewModels;
using RestSharp.Shim;
using Lantalia.App.Core.Enums;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Services;
using Lantalia.DataServices.Facades.Models;
using Lantalia.DataServices.Facades.Models.Enums;

namespace Lantalia.App.Core.ViewModels
{
    public class SettingsViewModelBase : BaseNetworkViewModel
    {
        protected bool HasError;
        /// <summary>
        /// Set at construction and cleared in CloseView, so null means the subscription has already
        /// been removed.
        /// </summary>
        private MvxSubscriptionToken _closeCurrentViewToken;
        /// <summary>
        /// Assigned only by the constructor that takes an IAnalyticsService; both
        /// APIRequestWarningWithPopup overloads read it.
        /// </summary>
        private readonly IAnalyticsService _analyticsService;
        protected readonly IAlert Alert;
        private string _title;
        protected string _sectionHeader;
        /// <summary>
        /// Request id taken in PreApiCall and handed back in PostApiCall; during a retry neither
        /// method touches it, so it keeps the id from the first attempt.
        /// </summary>
        protected int _settingsRequest;

        public SettingsViewModelBase()
        {
            Alert = MvvmCross.Platform.Mvx.Resolve<IAlert>();
            _closeCurrentViewToken =
                MvxMessenger.SubscribeOnMainThread<CloseViewMessage>(CloseView);
        }

        public SettingsViewModelBase(IAnalyticsService analyticsService)
        {
            _analyticsService = analyticsService;
            Alert = MvvmCross.Platform.Mvx.Resolve<IAlert>();
            _closeCurrentViewToken =
                MvxMessenger.SubscribeOnMainThread<CloseViewMessage>(CloseView);
        }

        /// <summary>
        /// Passes the container and request id service to the base class, then does the same alert
        /// and subscription setup as the other constructors.
        /// </summary>
        public SettingsViewModelBase(IBaseIoCContainer baseIoCContainer, IRequestIdService requestIdService)
            : base(baseIoCContainer, requestIdService)
        {
            Alert = MvvmCross.Platform.Mvx.Resolve<IAlert>();
            _closeCurrentViewToken =
                MvxMessenger.SubscribeOnMainThread<CloseViewMessage>(CloseView);
        }


        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                RaisePropertyChanged(() => Title);
            }
        }

        public string SectionHeader
        {
            get { return _sectionHeader; }
            set
            {
                _sectionHeader = value;
                RaisePropertyChanged(() => SectionHeader);
            }
        }

        public ICommand CloseSettings
        {
            get
            {
                // Each read of the property builds a new command; running it closes this view
                // model.
                return new MvxCommand(() =>
                {
                    Close(this);
                });
            }
        }


        private void CloseView(CloseViewMessage obj)
        {
            // The null check means only the first message unsubscribes; the view model closes
            // every time this runs.
            if (_closeCurrentViewToken != null)
            {
                MvxMessenger.Unsubscribe<CloseViewMessage>(_closeCurrentViewToken);
                _closeCurrentViewToken = null;
            }

            Close(this);
        }

        protected virtual void APIRequestWarningWithPopup(DataResponse<System.Exception> obj)
        {
            _analyticsService.AnalyticsFailureMessage(this, obj);
            // Picks the one-button Android popup when an IIsAndroidService is registered and the
            // plain OK popup when it is not.
            AlertPopupType type = Mvx.CanResolve<IIsAndroidService>()
                ? AlertPopupType.AndroidOneButton
                : AlertPopupType.OK;
            Mvx.Resolve<IAlert>()
                .ShowAlert(
                    "GenericServerErrorMessageTitle",
                    "GenericServerErrorMessage",
                    type);
        }

        protected virtual void APIRequestWarningWithPopup(ResponseStatus status)
        {
            _analyticsService.AnalyticsFailureMessage(this, status);
            AlertPopupType type = Mvx.CanResolve<IIsAndroidService>()
                ? AlertPopupType.AndroidOneButton
                : AlertPopupType.OK;
            // Same title, message and popup choice as the DataResponse overload; only the value
            // logged to analytics differs.
            Mvx.Resolve<IAlert>()
                .ShowAlert(
                    "GenericServerErrorMessageTitle",
                    "GenericServerErrorMessage",
                    type);
        }

        protected virtual async Task FailedAPICall(ErrorCode code, ResponseStatus status, bool UnauthorisedDelay = false, string internalErrorTitle = "GenericWarning", string internalErrorMsg = "GenericServerErrorMessage")
        {
            // Several codes can share one handler: ResponseModelStateError and MemberLoginError
            // both lead to the EULA view.
            switch (code)
            {
                case ErrorCode.ResponseModelStateError:
                case ErrorCode.MemberLoginError:
                    ShowEulaViewIfNotShowing();
                    break;
                case ErrorCode.InMaintenanceMode:
                    MaintenanceModeStatus();
                    break;
                case ErrorCode.ServiceTimeout:
                    TimeOutStatus();
                    break;
                case ErrorCode.Unauthorised:
                    // The caller's UnauthorisedDelay flag is passed on unchanged.
                    HandleUnAuthorisedError(UnauthorisedDelay);
                    break;
                case ErrorCode.TicAccountAddressTooLong:
                    // Each of the four too-long cases publishes an analytics event with the same
                    // title and message strings as the alert that follows.
                    MvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "GenericErrorUpdating", "AccountCharacterLimitErrorMessage"));
                    Alert.ShowAlert("GenericErrorUpdating", "AccountCharacterLimitErrorMessage", AlertPopupType.OK);
                    break;
                case ErrorCode.TicTownAddressTooLong:
                    MvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "GenericErrorUpdating", "AddressCharacterLimitErrorMessage"));
                    Alert.ShowAlert("GenericErrorUpdating", "AddressCharacterLimitErrorMessage", AlertPopupType.OK);
                    break;
                case ErrorCode.TicTownAddressCityTooLong:
                    MvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "GenericErrorUpdating", "CityCharacterLimitErrorMessage"));
                    Alert.ShowAlert("GenericErrorUpdating", "CityCharacterLimitErrorMessage", AlertPopupType.OK);
                    break;
                case ErrorCode.TicAccountEmailTooLong:
                    MvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "GenericErrorUpdating", "EmailCharacterLimitErrorMessage"));
                    Alert.ShowAlert("GenericErrorUpdating", "EmailCharacterLimitErrorMessage", AlertPopupType.OK);
                    break;
                // These three account cases show an alert without publishing an analytics event.
                case ErrorCode.AccountDetailsUpdatingError:
                    Alert.ShowAlert("GenericErrorUpdating", "AccountSettingsSaveError", AlertPopupType.OK);
                    break;
                case ErrorCode.EmailAlreadyExists:
                    Alert.ShowAlert("GenericWarning", "AccountSettingsEmailExistsError", AlertPopupType.OK);
                    break;
                case ErrorCode.TicDuplicatePasswordError:
                    Alert.ShowAlert("GenericWarning", "AccountSettingsCurrentPasswordError", AlertPopupType.OK);
                    break;
                case ErrorCode.InternalServerError:
                    // Only this case uses the caller's internalErrorTitle and internalErrorMsg;
                    // with the defaults the alert shows GenericWarning and
                    // GenericServerErrorMessage.
                    InternalErrorStatus(status, internalErrorTitle, internalErrorMsg);
                    break;
                default:
                    UnknownErrorStatus(status);
                    break;
            }
        }

        /// <summary>
        /// A status-service notice, when there is one, takes the place of the error code's handling.
        /// </summary>
        protected async Task FailedAPICall(ErrorResponse error, Melralix.Status.Facade.Models.MelralixStatus melralixStatus, ResponseStatus status)
        {
            // The fallback call uses the defaults, so an Unauthorised code gets no delay and an
            // internal error gets the default title and message.
            if (!await HandleMelralixStatus(melralixStatus))
                await FailedAPICall(error.Code, status);
        }

        protected virtual void MaintenanceModeStatus()
        {
            // The current view closes before the maintenance view is shown, so this screen is not
            // left behind it.
            Close(this);
            ShowViewModel<MaintenanceModeViewModel>();
        }

        protected virtual void TimeOutStatus()
        {
            // The analytics event is labelled AuthorisationTimeOut, while the alert shows the
            // service time-out message.
            MvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "GenericErrorUpdating", "AuthorisationTimeOut"));
            Alert.ShowAlert("GenericServerErrorMessageTitle", "GenericServiceTimeOutMessage", AlertPopupType.OK);
        }

        protected virtual void InternalErrorStatus(ResponseStatus status, string internalErrorTitle = "GenericWarning", string internalErrorMsg = "GenericServerErrorMessage")
        {
            // Shows the title and message passed in; the alert does not depend on status.
            Alert.ShowAlert(internalErrorTitle, internalErrorMsg, AlertPopupType.OK);
        }

        protected virtual void UnknownErrorStatus(ResponseStatus status)
        {
            // The response status text is sent with the analytics event, so the event records
            // which status caused the failure, while the alert shown is the generic one.
            MvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "API Request", "Error:", status.ToString()));
            Alert.ShowAlert("GenericServerErrorMessageTitle", "GenericServerErrorMessage", AlertPopupType.OK);
        }

        protected void PreApiCall(bool retry = false)
        {
            // While the shared RetryAPICall flag is set, no new id is taken and the activity
            // indicator is left alone, so a retried call reuses the earlier id and indicator
            // state.
            if (!BaseAuthenticationViewModel.RetryAPICall)
            {
                _settingsRequest = NewRequestId();
                NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, true);
            }
        }

        protected void PostApiCall()
        {
            // Uses the same RetryAPICall check as PreApiCall, so the indicator is hidden and the
            // id handed back only for calls that PreApiCall set up.
            if (!BaseAuthenticationViewModel.RetryAPICall)
            {
                NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, false);
                CheckIsMyRequestIdRemoveIfItIs(_settingsRequest);
            }
        }
    }
}
