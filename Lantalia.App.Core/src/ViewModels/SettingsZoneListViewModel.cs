/*
 * Loads a location's zones from the settings facade and shows them either for reordering or for
 * renaming, switching headers and a loading or saving busy indicator to match the mode. Init
 * copies the navigation parameters and starts the load. A successful load replaces Zones, and the
 * Zones setter then either saves the current order to the server or publishes a reload message,
 * depending on SavesOrderData. Renaming starts in DoSelectItem, which subscribes for an
 * UpdateTextFromAlertMessage and then opens an editor; UpdateZoneName checks the reply and stores
 * the zone in _zone, and ZoneSaveName sends it and reloads the list. Failed calls go through
 * HandleAPIErrors, which either starts reauthentication or shows an alert.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Core.ViewModels;
using RestSharp.Shim;
using Jallavik.Localisation;
using Lantalia.App.Core.Enums;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Models;
using Lantalia.App.Core.Services;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Models.RequestResponses.App;
using ZoneInfoResponse = Lantalia.DataServices.Facades.Models.RequestResponses.App.ZoneInfoResponse;

namespace Lantalia.App.Core.ViewModels
{
    public class SettingsZoneListViewModel : BaseAuthenticationViewModel
    {
        #region Private Variables

        private readonly IAnalyticsService _analyticsService;
        private readonly ISettingsFacade _settingsFacade;
        private readonly IAlert _alert;
        /// <summary>
        /// Public switch read by the Zones setter: when true, every assignment to Zones also sends
        /// the new order to the server instead of publishing a reload message.
        /// </summary>
        public bool SavesOrderData = false;
        /// <summary>
        /// Zone whose name is being changed. UpdateZoneName sets it and ZoneSaveName reads it, so
        /// ZoneSaveName must not run before a rename reply has arrived.
        /// </summary>
        private SettingsZoneViewModel _zone;
        private const string UserDataZoneOrderKey = "ZoneOrderList";
        private int _userDataRequest;
        private List<int> _zoneIdOrderList;
        /// <summary>
        /// Tokens are kept so each handler can remove its own subscription; _updateZoneTextToken is
        /// overwritten each time DoSelectItem runs.
        /// </summary>
        private MvxSubscriptionToken _closeCurrentViewToken, _updateZoneTextToken, _zonesNull;
        private List<SettingsZoneViewModel> _zones;
        /// <summary>
        /// False means rename mode: hot water zones are dropped from the loaded list and the rename
        /// headers are shown.
        /// </summary>
        private bool _tableStateEditable = false;

        #endregion

        #region Construction / Styles

        public SettingsZoneListViewModel(ISettingsFacade settingsFacade, IAnalyticsService analyticsService, IAlert alert)
        {
            _analyticsService = analyticsService;
            _settingsFacade = settingsFacade;
            _alert = alert;

            // Subscribed at construction, so a close request or a save-failure notice is handled
            // until each handler removes its own subscription.
            _closeCurrentViewToken = MvxMessenger.SubscribeOnMainThread<CloseViewMessage>(CloseView);
            _zonesNull = MvxMessenger.SubscribeOnMainThread<SettingsZonesAlertMessage>(ShowZoneSaveAlert);
        }

        #endregion

        #region ICommand

        /// <summary>
        /// When Settings Close Icon Clicked
        /// </summary>
        public ICommand CloseSettings { get { return new MvxCommand(() => Close(this)); } }

        /// <summary>
        /// Close SettingsZoneList View if Android Back button tapped/pressed.
        /// Triggered by CloseViewMessage within CloseView method
        /// </summary>
        /// <param name="obj"></param>
        public void CloseView(CloseViewMessage obj)
        {
            //Device Android Back button tapped, clear the subscription
            MvxMessenger.Unsubscribe<CloseViewMessage>(_closeCurrentViewToken);
            // The subscription is removed before closing, so a second CloseViewMessage does not
            // try to close this view again.
            Close(this);
        }

        /// <summary>
        /// if zone view has been closed, clear subscription and show alert message
        /// </summary>
        /// <param name="obj"></param>
        private void ShowZoneSaveAlert(SettingsZonesAlertMessage obj)
        {
            // One-shot: the null check and the cleared token mean the subscription is removed and
            // disposed only once, while the alert is shown on this call.
            if (_zonesNull != null)
            {
                var messenger = Mvx.Resolve<IMvxMessenger>();
                messenger.Unsubscribe<SettingsZonesAlertMessage>(_zonesNull);
                _zonesNull.Dispose();
                _zonesNull = null;
            }

            _alert.ShowAlert("LocationZoneOrderSectionHeader", "LocationZoneOrderErrorSavingMessage", AlertPopupType.OK);
        }

        #endregion

        #region Methods and Functions

        /// <summary>
        /// Reorders zones by a list of zone ids. With no ids, it returns the zones in their given
        /// order. For example, ids ["2","1"] and zones A(1), B(2), C(3) give B and A from the id
        /// loop, then C from the tail step, so the result is B, A, C.
        /// </summary>
        private ObservableCollection<SettingsZoneViewModel> OrderListFromIndices(List<string> indexes, List<SettingsZoneViewModel> unorderedList)
        {
            if (indexes == null || indexes.Count == 0)
            {
                return new ObservableCollection<SettingsZoneViewModel>(unorderedList);
            }
            var orderedList = new ObservableCollection<SettingsZoneViewModel>();

            // The outer loop follows the id list, so the result takes its order. Each id appends
            // every zone with a matching ZoneId, and an id with no match adds nothing.
            foreach (var index in indexes)
            {
                foreach (var item in unorderedList)
                {
                    if (item.Model.ZoneId == index.ToString())
                    {
                        orderedList.Add(item);
                    }
                }
            }

            // Extra zones are added by position: when there are more zones than ids, the items
            // from position indexes.Count onward are appended in their original order.
            if (unorderedList.Count > indexes.Count)
            {
                for (var i = indexes.Count; i < unorderedList.Count; i++)
                {
                    orderedList.Add(unorderedList[i]);
                }
            }

            return orderedList;
        }


        #endregion

        #region API Calls

        /// <summary>
        /// Fetches the zones for LocationId, rebuilds Zones and hides the loading indicator on
        /// every path. Only an Error status shows an alert; any other non-success status just stops
        /// the spinner.
        /// </summary>
        private async Task ZonesGetList()
        {
            PreLoadingApiCall();

            var result = await _settingsFacade.GetZoneListData(new SettingsBaseRequest
            {
                AccessToken = CoreConfigSettings.AccessTokenInMemory,
                RefreshToken = LocalDataStore.GetCurrentRefreshToken(),
                LocationId = LocationId,
                UserId = CoreConfigSettings.UserId
            });

            if (result.Status == ResponseStatus.Success)
            {
                // Currentindex and TotalItems come from the full server list, before the hot water
                // filter below. For example, three zones with one hot water zone give TotalItems 3
                // even in rename mode, where only two are shown.
                var zones = result.Content.Zones.Select(((x, i) => new SettingsZoneViewModel(this, new SettingsZoneModel()
                {
                    ZoneId = x.Id,
                    Name = x.IsHotWater ? "GenericHotWaterLower".Local() : x.Name,
                    IsHotWater = x.IsHotWater,
                    Currentindex = i,
                    TotalItems = result.Content.Zones.Count
                }))).ToList();


                if (!TableStateEditable)
                {
                    zones = zones.Where(x => x.IsHotWater == false).ToList();
                }

                // Assigning through the setter triggers either an order save or a reload message,
                // depending on SavesOrderData, before the tokens are updated below.
                Zones = new List<SettingsZoneViewModel>(zones);

                UpdateOAuthTokensIfRequired(result);
                MvxMessenger.Publish(new ReloadZoneSettingsMessage(this, false));
                PostLoadingApiCall();
            }
            else
            {
                if (result.Status == ResponseStatus.Error)
                {
                    await HandleAPIErrors(result, "LocationZoneOrderErrorRetrievalMessage");
                }
                // Turn off loading Spinner
                PostLoadingApiCall();
            }
        }

        /// <summary>
        /// Sends _zone's current name for its id. On success it publishes a reload, stores any
        /// refreshed tokens and awaits a full reload of the list before hiding the saving
        /// indicator, so the loading and saving indicators can both be visible for a while.
        /// </summary>
        public async Task ZoneSaveName()
        {
            PreSavingApiCall();

            var result = await _settingsFacade.UpdateZoneName(new UpdateZoneNameRequest()
            {
                AccessToken = CoreConfigSettings.AccessTokenInMemory,
                RefreshToken = LocalDataStore.GetCurrentRefreshToken(),
                ZoneId = _zone.Model.ZoneId,
                ZoneName = _zone.Name
            });

            if (result.Status == ResponseStatus.Success)
            {
                MvxMessenger.Publish(new ReloadZoneSettingsMessage(this, false));
                UpdateOAuthTokensIfValid(result.IsReauthenticated, result.ReauthenticatedRefreshToken, result.ReauthenticatedAccessToken);
                await ZonesGetList();
                PostSavingApiCall();
            }
            else
            {
                // A non-success status other than Error only hides the indicator, with no alert
                // and no reload message.
                if (result.Status == ResponseStatus.Error)
                {
                    await HandleAPIErrors(result, "LocationZoneOrderErrorRetrievalMessage");
                    MvxMessenger.Publish(new ReloadZoneSettingsMessage(this, false));
                }

                // Turn off loading Spinner
                PostSavingApiCall();
            }
        }

        /// <summary>
        /// Joins the zone ids in their current list order and drops repeats, so ids 4, 2, 4 become
        /// "4,2". The result is saved as user data keyed by the location id.
        /// </summary>
        public async Task ZoneOrderSaveData()
        {
            // Built before the indicator is shown; Zones must not be null here, or Select throws.
            var listId = string.Join(",", Zones.Select(x => x.Model.ZoneId).Distinct());

            PreSavingApiCall();

            var result = await _settingsFacade.UpdateZoneOrder(new UpdateZoneOrderDataRequest()
            {
                UserId = CoreConfigSettings.UserId,
                AccessToken = CoreConfigSettings.AccessTokenInMemory,
                RefreshToken = LocalDataStore.GetCurrentRefreshToken(),
                UserData = new SettingsUserData()
                {
                    Key = _locationId,
                    Value = listId
                }
            });

            if (result.Status == ResponseStatus.Success)
            {
                UpdateOAuthTokensIfValid(result.IsReauthenticated, result.ReauthenticatedRefreshToken, result.ReauthenticatedAccessToken);
                PostSavingApiCall();
            }
            else
            {
                if (result.Status == ResponseStatus.Error)
                {
                    await HandleAPIErrors(result, "LocationZoneOrderErrorSavingMessage");
                }
                // Turn off loading Spinner
                PostSavingApiCall();
            }
        }

        /// <summary>
        /// Reads only the first error, so ErrorResponse must hold at least one entry. An
        /// AuthenticationNeeded code hands over to HandleUnAuthorisedError and skips the alert; any
        /// other code shows the given message under the order header.
        /// </summary>
        private async Task HandleAPIErrors(ResponseBase result, string msg)
        {
            if (result.ErrorResponse[0].Code == ErrorCode.AuthenticationNeeded)
            {
                HandleUnAuthorisedError(true);
                return;
            }

            _alert.ShowAlert("LocationZoneOrderHeader", msg, AlertPopupType.OK);
            return;
        }

        #endregion

        #region View Properties

        public List<SettingsZoneViewModel> Zones
        {
            get { return _zones; }
            // Each assignment raises the change notification, then either starts an order save
            // without awaiting it or publishes ReloadZoneSettingsMessage with true.
            set
            {
                _zones = value;
                RaisePropertyChanged(() => Zones);
                if (SavesOrderData)
                {
                    // Not awaited: the setter returns while the save runs, and an Error status is
                    // reported by ZoneOrderSaveData itself.
                    ZoneOrderSaveData();
                }
                else
                {
                    Mvx.Resolve<MvvmCross.Plugins.Messenger.IMvxMessenger>().Publish(new ReloadZoneSettingsMessage(this, true));
                }
            }
        }

        public string Title
        {
            get
            {
                // The mode picks the header text, and the title is upper-cased in both modes.
                var locationTitle = TableStateEditable ? "LocationZoneOrderHeader".Local() : "LocationZoneNamesHeader".Local();
                return locationTitle.ToUpper();
            }
        }

        public string SectionHeader
        {
            get
            {
                var sectionHeader = TableStateEditable
                    ? "LocationZoneMyZonesHeader".Local()
                    : "LocationZoneMyZonesRenameHeader".Local();

                // Only Android, detected by whether IIsAndroidService can be resolved, gets the
                // upper-cased header.
                return Mvx.CanResolve<IIsAndroidService>() ? sectionHeader.ToUpper() : sectionHeader;
            }
        }

        public string EditZoneNameTitle
        {
            get
            {
                // The reverse of SectionHeader: Android keeps the text as it is, and other
                // platforms upper-case it.
                return Mvx.CanResolve<IIsAndroidService>()
                    ? "LocationZoneNameEditTitle".Local()
                    : "LocationZoneNameEditTitle".Local().ToUpper();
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

        /// <summary>
        /// Only raises a notification here; the hot water filter takes effect on the next
        /// ZonesGetList, which reads this flag.
        /// </summary>
        public bool TableStateEditable
        {
            get { return _tableStateEditable; }
            set
            {
                _tableStateEditable = value;
                RaisePropertyChanged(() => TableStateEditable);
            }
        }

        private bool _hudLoadingVisible = false;
        public bool HudLoadingVisible
        {
            get { return _hudLoadingVisible; }
            set
            {
                _hudLoadingVisible = value;
                RaisePropertyChanged(() => HudLoadingVisible);

            }
        }

        private bool _hudSavingVisible = false;
        public bool HudSavingVisible
        {
            get { return _hudSavingVisible; }
            set
            {
                _hudSavingVisible = value;
                RaisePropertyChanged(() => HudSavingVisible);

            }
        }
        #endregion


        #region ParameterClass

        /// <summary>
        /// Navigation parameters read by Init.
        /// </summary>
        public class Parameters
        {
            public string LocationName { get; set; }

            public string LocationId { get; set; }

            public bool TableStateEditable { get; set; }
        }

        #endregion

        #region local iOS busy spinner helper methods

        /// <summary>
        /// Skipped while RetryAPICall is set, so a retried call leaves the indicator as it is.
        /// </summary>
        private void PreLoadingApiCall()
        {
            if (!RetryAPICall)
            {
                HudLoadingVisible = true;
                NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, HudLoadingVisible); 
            }
        }

        private void PostLoadingApiCall()
        {
            if (!RetryAPICall)
            {
                HudLoadingVisible = false;
                NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, HudLoadingVisible);
            }
        }

        /// <summary>
        /// The saving indicator helpers follow the same RetryAPICall rule as the loading ones.
        /// </summary>
        private void PreSavingApiCall()
        {
            if (!RetryAPICall)
            {
                HudSavingVisible = true;
                NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, HudLoadingVisible);  
            }
        }

        private void PostSavingApiCall()
        {
            if (!RetryAPICall)
            {
                HudSavingVisible = false;
                NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, HudLoadingVisible);
            }
        }

        #endregion

        #region ZoneCommand

        public IMvxCommand ZoneNameClickCommand
        {
            get
            {
                // Created on first access and cached, so bindings always get the same command
                // instance.
                _zoneNameClickCommand = _zoneNameClickCommand ?? new MvxCommand<SettingsZoneViewModel>(DoSelectItem);
                return _zoneNameClickCommand;
            }
        }


        private MvxCommand<SettingsZoneViewModel> _zoneNameClickCommand;


        // Open rename zone alert
        void DoSelectItem(SettingsZoneViewModel item)
        {
            // The subscription is made before the editor opens, so its reply reaches
            // UpdateZoneName. On Android an edit alert opens with the current name and the zone id
            // as its index; elsewhere a separate edit screen opens with the zone id passed as
            // DeviceId.
            if (Mvx.CanResolve<IIsAndroidService>())
            {
                _updateZoneTextToken = MvxMessenger.SubscribeOnMainThread<UpdateTextFromAlertMessage>(UpdateZoneName);

                Mvx.Resolve<Services.IEditAlert>()
                    .ShowEditAlert("LocationZoneNameEditTitle".Local(), "", AlertPopupType.OKCancelSaveText,
                        item.Name, item.Model.ZoneId);
            }
            else
            {
                _updateZoneTextToken = MvxMessenger.SubscribeOnMainThread<UpdateTextFromAlertMessage>(UpdateZoneName);

                ShowViewModel<SettingsZoneNameEditViewModel>(
                    new SettingsZoneNameEditViewModel.Parameters()
                    {
                        LocationName = _locationName,
                        DeviceId = item.Model.ZoneId,
                        ZoneName = item.Name
                    });
            }
        }


        #endregion

        public void UpdateZoneName(UpdateTextFromAlertMessage obj)
        {
            // Clear subscription, as no longer needed
            MvxMessenger.Unsubscribe<UpdateTextFromAlertMessage>(_updateZoneTextToken);

            // Finds the zone by the reply's Index as a string; First throws if no zone in Zones
            // has that id.
            _zone = Zones.First(x => x.Model.ZoneId == obj.Index.ToString());

            var newName = obj.NewTextValue == null ? null : obj.NewTextValue.Trim();
            // The duplicate check covers every zone, the one being renamed included. A trimmed
            // name equal to any current name, such as " Hall " when a zone is already called
            // "Hall", restores the old name.
            var exists = Zones.Any(x => x.Name == newName);

            if (string.IsNullOrEmpty(obj.NewTextValue) || string.IsNullOrWhiteSpace(obj.NewTextValue) || exists)
            {
                _zone.Name = obj.OldTextValue;
            }
            else
            {
                _zone.Name = newName;
            }
            // Not awaited, and it runs even when the old name was restored, so the server always
            // receives a name for this zone.
            ZoneSaveName();
        }

        protected virtual void APIRequestWarningWithPopup(DataResponse<Exception> obj)
        {
            // Logs the failure to analytics before the popup is shown.
            _analyticsService.AnalyticsFailureMessage(this, obj);
            // Android gets a Retry popup, and other platforms get an OK popup.
            var androidBehaviour = Mvx.CanResolve<IIsAndroidService>() ? AlertPopupType.Retry : AlertPopupType.OK;
            _alert.ShowAlert("GenericServerErrorMessageTitle", "GenericServerErrorMessage", androidBehaviour);
        }

        /// <summary>
        /// _locationId is sent as LocationId when loading and is used as the Key when saving the
        /// zone order.
        /// </summary>
        private string _locationName, _locationId = null;

        /// <summary>
        /// Sets the mode before starting the load, because ZonesGetList reads TableStateEditable to
        /// decide on filtering. The load is not awaited, so Init returns while the zones are still
        /// being fetched.
        /// </summary>
        public void Init(SettingsZoneListViewModel.Parameters parameters)
        {
            LocationName = parameters.LocationName;
            LocationId = parameters.LocationId;
            TableStateEditable = parameters.TableStateEditable;

            ZonesGetList();
        }

        /// <summary>
        /// Closes without removing the CloseViewMessage subscription, unlike
        /// CloseView(CloseViewMessage).
        /// </summary>
        public void CloseView()
        {
            Close(this);
        }
    }
}
