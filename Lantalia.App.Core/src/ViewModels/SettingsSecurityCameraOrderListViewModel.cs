/*
 * Shows a location's security cameras as an ordered list and saves the chosen order. Init copies
 * the navigation Parameters into bound properties and starts loading the camera list, which goes
 * ahead only while the security session for LocationId is valid. Each loaded camera is wrapped in
 * a SettingsSecurityCameraViewModel that knows its position and the total count, and a
 * ReloadCameraOrderSettingsMessage tells listeners the list is ready. Saving joins the current
 * camera ids into a comma-separated string stored under the security system id. Loading and saving
 * show a HUD and the iOS network indicator unless RetryAPICall is set, and unauthorised responses
 * go to the sign-in handling.
 */
using Honeywell.DataServices.Common.Facades.Models;
using Honeywell.DataServices.Tc.Facade.Models.Cameras.Request;
using Honeywell.DataServices.Tc.Facade.Models.Cameras.Response;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using Jallavik.Plugin.Alert.Abstractions;
using Jallavik.Plugin.Logger.Abstractions;
using Jallavik.Plugins.Hud;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Models;
using Lantalia.App.Core.Services;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Models.RequestResponses.App;
using LocalStrings = Lantalia.App.Core.Resources.LocalStrings;
using TrackingParams = Lantalia.App.Core.Resources.TrackingParams;

namespace Lantalia.App.Core.ViewModels
{
    public class SettingsSecurityCameraOrderListViewModel : BaseAuthenticationViewModel
    {
        #region Fields

        private readonly ISettingsFacade _settingsFacade;
        private readonly ISecurityCamerasFacade _securityCamerasFacade;
        /// <summary>
        /// Replaced on each successful load; its current order is what SecurityCameraOrderSaveData
        /// sends.
        /// </summary>
        private List<SettingsSecurityCameraViewModel> _cameras;
        private string _locationName;
        private string _locationId;
        /// <summary>
        /// Bound flag copied from the navigation Parameters in Init.
        /// </summary>
        private bool _tableStateEditable;

        #endregion

        #region Constructors

        public SettingsSecurityCameraOrderListViewModel(
            IBaseIoCContainer baseIoCContainer,
            ISettingsFacade settingsFacade, 
            ISecurityCamerasFacade securityCamerasFacade)
            : base(baseIoCContainer)
        {
            _settingsFacade = settingsFacade;
            _securityCamerasFacade = securityCamerasFacade;
        }
        #endregion

        #region Commands

        /// <summary>
        /// Each read creates a new command. It goes through CloseView, so the back event is also
        /// tracked.
        /// </summary>
        public ICommand CloseSettings => new MvxCommand(() =>
        {
            CloseView();
        });
        #endregion

        #region Properties

        /// <summary>
        /// The setter raises change notification on every assignment, even of the same list, so
        /// assigning a rebuilt list refreshes the bound table.
        /// </summary>
        public List<SettingsSecurityCameraViewModel> Cameras
        {
            get { return _cameras; }
            set
            {
                _cameras = value;
                RaisePropertyChanged(() => Cameras);
            }
        }

        public string Title => LocalStrings.LocalStrings.SecuritySettingsChangeCameraOrder.ToUpper();

        public string SectionHeader
        {
            get
            {
                var header = LocalStrings.LocalStrings.SecuritySettingsChangeCameraOrderSubtitle;
                // The subtitle is upper-cased only when an Android marker service can be resolved
                // from the container; otherwise it keeps its original casing.
                return Mvx.CanResolve<IIsAndroidService>() ? header.ToUpper() : header;
            }
        }

        public string LocationName
        {
            get { return _locationName; }
            set
            {
                _locationName = value;
                RaisePropertyChanged(() => LocationName);
            }
        }

        public string LocationId
        {
            get { return _locationId; }
            set
            {
                _locationId = value;
                RaisePropertyChanged(() => LocationId);
            }
        }

        public bool TableStateEditable
        {
            get { return _tableStateEditable; }
            set
            {
                _tableStateEditable = value;
                RaisePropertyChanged(() => TableStateEditable);
            }
        }

        public string GenericSave => LocalStrings.LocalStrings.GenericSave;

        public string GenericBack => LocalStrings.LocalStrings.GenericBack;

        #endregion

        #region Methods

        /// <summary>
        /// LocationId is set before CamerasGetList runs because the load uses it for the session
        /// check. The load's task is not awaited, so Init returns before the cameras arrive.
        /// </summary>
        public void Init(Parameters parameters)
        {
            LocationName = parameters.LocationName;
            LocationId = parameters.LocationId;
            TableStateEditable = parameters.TableStateEditable;
            CamerasGetList();
        }

        //API Portion
        public async Task SecurityCameraOrderSaveData()
        {
            TrackCameraOrderViewEvent("Save Changes");
            // Takes ids in the current list order and drops duplicates. Example: cameras with ids
            // 7, 3 and 9 give "7,3,9".
            var cameraString = string.Join(",", Cameras.Select(x => x.Model.CameraId).Distinct());
            // Like PostSavingApiCall, this does nothing while RetryAPICall is set, so the show and
            // dismiss calls stay paired.
            PreSavingApiCall();
            // Sends the user's tokens with the order string as a key/value pair keyed by the
            // security system id.
            var response = await _settingsFacade.UpdateSecurityCameraOrder(new UpdateSecurityCameraOrderDataRequest()
            {
                UserId = CoreConfigSettings.UserId,
                AccessToken = CoreConfigSettings.AccessTokenInMemory,
                RefreshToken = LocalDataStore.GetCurrentRefreshToken(),
                UserData = new SettingsUserData() { Key = LocationSettings.SecuritySystemId, Value = cameraString }
            });
            if (response.Status == ResponseStatus.Success)
            {
                // Stores the refreshed tokens only when the server reports that it
                // reauthenticated.
                UpdateOAuthTokensIfValid(response.IsReauthenticated, response.ReauthenticatedRefreshToken, response.ReauthenticatedAccessToken);
                // Success dismisses with the success text and returns early, so the failure
                // dismissal at the end never runs after it.
                PostSavingApiCall(true);
                CloseView();
                return;
            }
            else if (response.Status == ResponseStatus.Error)
            {
                // Only the Error status shows an alert; any other non-success status falls through
                // to the failure dismissal with no alert.
                await HandleAPIErrors(response, LocalStrings.LocalStrings.LocationZoneOrderErrorSavingMessage);
            }
            PostSavingApiCall(false);
        }

        /// <summary>
        /// Logs the back event, then closes this view model directly through the navigation
        /// service.
        /// </summary>
        public void CloseView()
        {
            TrackCameraOrderViewEvent("Navigate Back");
            NavigationService.Close(this);
        }

        #region HUD

        /// <summary>
        /// During a retry nothing is shown, and PostLoadingApiCall likewise does nothing, so a HUD
        /// is only dismissed if it was shown.
        /// </summary>
        private void PreLoadingApiCall()
        {
            if (!RetryAPICall)
            {
                Hud.Show(LocalStrings.LocalStrings.GenericLoadingMessage);
                NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, true);
            }
        }

        /// <summary>
        /// Dismisses without text; a failure uses the error style.
        /// </summary>
        private void PostLoadingApiCall(bool success)
        {
            if (!RetryAPICall)
            {
                if (success)
                    Hud.Dismiss(null);
                else
                    Hud.Dismiss(null, DismissType.Error);
                NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, false);
            }
        }

        private void PreSavingApiCall()
        {
            if (!RetryAPICall)
            {
                Hud.Show(LocalStrings.LocalStrings.GenericSavingMessage);
                NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, true);
            }
        }

        /// <summary>
        /// Shows the success text or the failed text with the error style; like the other HUD
        /// helpers, it is skipped during a retry.
        /// </summary>
        private void PostSavingApiCall(bool success)
        {
            if (!RetryAPICall)
            {
                if (success)
                    Hud.Dismiss(LocalStrings.LocalStrings.GenericSuccess);
                else
                    Hud.Dismiss(LocalStrings.LocalStrings.GenericFailed, DismissType.Error);
                NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, false);
            }
        }

        #endregion

        #region API Calls

        /// <summary>
        /// Returns before any HUD or request when the location's security session is not valid,
        /// which leaves Cameras unchanged.
        /// </summary>
        private async Task CamerasGetList()
        {
            var isSessionValid = SecuritySessionManagerService.Instance.IsSessionValid(LocationId);
            if (!isSessionValid)
                return;
            
            NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, true);
            PreLoadingApiCall();
            // Combines the location's security access token for the camera service with the user's
            // settings tokens and the security system id.
            var response = await _securityCamerasFacade.GetCameras(new CamerasRequest
            {
                AccessToken = CoreConfigSettings.CurrentLocationSecurityAccessTokenInMemory
            }, new SettingsBaseRequest()
            {
                AccessToken = CoreConfigSettings.AccessTokenInMemory,
                RefreshToken = LocalDataStore.GetCurrentRefreshToken(),
                LocationId = LocationSettings.SecuritySystemId,
                UserId = CoreConfigSettings.UserId,
            });
            NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, false);
            if (response.Status == ResponseStatus.Success)
            {
                // Each camera gets its zero-based position in the response and the total count.
                // Example: three cameras become indices 0, 1 and 2, each with TotalItems 3.
                Cameras = response.Content.Cameras.Select((camera, i) => new SettingsSecurityCameraViewModel(this, new SettingsSecurityCameraModel()
                {
                    CameraId = camera.Id.ToString(),
                    Name = camera.Name,
                    Currentindex = i,
                    TotalItems = response.Content.Cameras.Count
                })).ToList();
                // Updates the stored tokens if the response requires it.
                UpdateOAuthTokensIfRequired(response);
                // Published after Cameras is assigned, so receivers see the new list.
                MvxMessenger.Publish(new ReloadCameraOrderSettingsMessage(this));
                PostLoadingApiCall(true);
                return;
            }
            else if (response.Status == ResponseStatus.Error)
            {
                await HandleAPIErrors(response, LocalStrings.LocalStrings.LocationZoneOrderErrorRetrievalMessage);
            }
            PostLoadingApiCall(false);
        }

        #endregion

        #region API Error Handling

        /// <summary>
        /// Only the first error entry's code decides between sign-in handling and an alert.
        /// </summary>
        private async Task HandleAPIErrors(ResponseBase result, string msg)
        {
            if (result.ErrorResponse[0].Code == ErrorCode.Unauthorised)
            {
                // Hands unauthorised errors to the sign-in handling, and no alert is shown.
                HandleUnAuthorisedError();
                return;
            }
            else
            {
                // The string passed in is the localized text, and it is shown exactly as given.
                await AlertService.ShowAsync(LocalStrings.LocalStrings.SecuritySettingsChangeCameraOrder, msg, LocalStrings.LocalStrings.GenericOK);
            }
        }

        #endregion

        #region Analytics

        /// <summary>
        /// Every event carries this view's name and the language that is current when the event
        /// fires.
        /// </summary>
        private void TrackCameraOrderViewEvent(string eventName)
        {
            var parameters = GetCameraOrderViewEventParameters();
            AppAnalyticsService.TrackEvent(eventName, parameters);
        }

        private Dictionary<string, string> GetCameraOrderViewEventParameters()
        {
            return new Dictionary<string, string>
            {
                { "View", "Camera Order View" },
                { "Language", TrackingParams.Shared.Values.Language },
            };
        }

        #endregion

        /// <summary>
        /// Navigation payload read by Init. LocationId is the key used for the security session
        /// check before loading.
        /// </summary>
        public class Parameters
        {
            public string LocationName { get; set; }

            public string LocationId { get; set; }

            public bool TableStateEditable { get; set; }
        }

        #endregion
    }
}
