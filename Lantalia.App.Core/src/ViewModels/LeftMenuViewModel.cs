/*
 * Drives the app's side menu. It loads the user's name and the location list through the account
 * and location facades, builds grouped menu sections, copies the default location into the shared
 * location settings, and opens that location's tab bar or an error screen. Messenger subscriptions
 * made in the constructor trigger reloads, swap facades after a demo switch and keep the shown
 * location name in step. CurrentSubViewModel records the last opened screen so
 * ShowCurrentSubViewModel can reopen it. IsBusy gates ReloadCommand and announces a locations
 * update each time it is cleared.
 */
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using MvvmCross.Plugins.Messenger;
using Newtonsoft.Json;
using Jallavik.Localisation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Lantalia.App.Core.Enums;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Services;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Models.RequestResponses.App;
using Lantalia.DataServices.Facades.Models.RequestResponses.Web;

namespace Lantalia.App.Core.ViewModels
{
    public class LeftMenuViewModel : BaseAuthenticationViewModel
    {
        /// <summary>
        /// Used only when the server reports an invalid user or password, to log the failure.
        /// </summary>
        private readonly IAnalyticsService _analyticsService;
        /// <summary>
        /// Not readonly because ResetDemoMode replaces it with whatever implementation is
        /// registered after a demo switch.
        /// </summary>
        private ILocationFacade _locationFacade;
        private readonly ILocationSettings _locationSettings;
        private IAccountFacade _accountFacade;
        /// <summary>
        /// The subscription tokens are kept in fields because the MvvmCross messenger drops a
        /// subscription once its token is no longer referenced.
        /// </summary>
        private MvxSubscriptionToken _menuNavUpdateToken;
        private readonly IAlert _alert;

        public LeftMenuViewModel(IAnalyticsService analyticsService,
            ILocationFacade locationFacade,
            IAlert alert,
            IAccountFacade accountFacade)
        {
            Mvx.Trace("CTOR - LeftMenuViewModel");
            // The loader is shown from construction until a refresh reaches a point that calls
            // HideLoader.
            ShowLoader();
            _analyticsService = analyticsService;
            _locationFacade = locationFacade;
            // Resolved from the container rather than injected, so this instance is the same
            // shared settings object other code reads.
            _locationSettings = Mvx.Resolve<ILocationSettings>();
            _accountFacade = accountFacade;
            _alert = alert;

            // A location data update rebuilds the whole menu from scratch through ReloadTableView.
            _token = MvxMessenger.Subscribe<LocationDataUpdateMessage>(ReloadTableView);
            _demoToken = MvxMessenger.Subscribe<DemoModeMessage>(ResetDemoMode);
            // Runs on the main thread because it sets a bound property. A location change empties
            // the active fault list so faults from the previous location are not shown, then shows
            // the new name, which the publisher upper-cases.
            _locationChangedToken =
                MvxMessenger.SubscribeOnMainThread<LocationChangedMessage>(
                    message =>
                    {
                        var activeFaultProvider = Mvx.Resolve<IActiveAlertService>();
                        if (activeFaultProvider.AllActiveFaults != null)
                        {
                            activeFaultProvider.AllActiveFaults.Clear();
                        }
                        CurrentLocationName = message.Location;
                    }
                );

           // Other screens publish this so the menu's remembered screen and caption match what is
           // actually on screen.
           _menuNavUpdateToken = MvxMessenger.Subscribe<ViewUpdateMessages.UpdateLeftMenuCurrentItemMessage>(OnUpdateLeft);
        }

        /// <summary>
        /// The type of the last screen opened from the menu. ShowCurrentSubViewModel compares it
        /// against known screen types to decide what to reopen.
        /// </summary>
        public Type CurrentSubViewModel { get; set; }
        private bool _hasLoader = false;
        public bool HasLoader
        {
            get { return _hasLoader; }
            set
            {
                _hasLoader = value;
                RaisePropertyChanged(() => HasLoader);
            }
        }

        private bool _hasLocations = false;
        public bool HasLocations
        {
            get { return _hasLocations; }
            set
            {
                _hasLocations = value;
                RaisePropertyChanged(() => HasLocations);
            }
        }

        private LocationItemModel _defaultLocation;
        /// <summary>
        /// Setting this goes through SetCurrentProjectInSettings, so every assignment also
        /// publishes a location change and overwrites the shared settings.
        /// </summary>
        public LocationItemModel DefaultLocation
        {
            get { return _defaultLocation; }
            set
            {
                SetCurrentProjectInSettings(value);
            }
        }

        /// <summary>
        /// Publishes the change before writing the settings, so subscribers that run at once still
        /// see the previous location's settings. The location and its Name and Country must be
        /// non-null, because they are dereferenced unchecked.
        /// </summary>
        private void SetCurrentProjectInSettings(LocationItemModel defaultLocation)
        {
            _defaultLocation = defaultLocation;

            MvxTrace.Trace("Publishing LocationChangedMessage for location {0}", _defaultLocation.Name);
            MvxMessenger.Publish(new LocationChangedMessage(_defaultLocation.Name.ToUpper(), this));
            _locationSettings.CurrentLocationID = _defaultLocation.Id;
            _locationSettings.LocationCity = _defaultLocation.City;
            _locationSettings.LocationCountry = _defaultLocation.Country.ToString();
            _locationSettings.TimeOffsetMinutes = _defaultLocation.TimeOffset;
            _locationSettings.IsLocationOwner = _defaultLocation.IsOwner;
            _locationSettings.LocationName = _defaultLocation.Name;
            _locationSettings.HasGateways = _defaultLocation.HasGateways;
            _locationSettings.LocationType = _defaultLocation.Type;
            _locationSettings.HasTempControlSystem = _defaultLocation.HasTempControlSystem;
            _locationSettings.HasZones = _defaultLocation.HasZones;
            _locationSettings.HasSecuritySystem = _defaultLocation.HasSecuritySystem;
            _locationSettings.SecuritySystemId = _defaultLocation.SecuritySystemId;
        }

        /// <summary>
        /// Records the screen type and caption another view reports, without navigating.
        /// </summary>
        private void OnUpdateLeft(ViewUpdateMessages.UpdateLeftMenuCurrentItemMessage obj)
        {
           CurrentSubViewModel = obj.Type;
           CurrentLocationName = obj.Caption;
        }

        private MenuViewModel _menuItems = new MenuViewModel();
        public MenuViewModel MenuItems
        {
            get
            {
                return _menuItems;
            }
            set
            {
                _menuItems = value;
                RaisePropertyChanged(() => MenuItems);
            }
        }

        private string _currentLocationName;

        public string CurrentLocationName
        {
            get { return _currentLocationName; }
            set
            {
                _currentLocationName = value;
                RaisePropertyChanged(() => CurrentLocationName);
            }
        }

        private string _userName;

        public string UserName
        {
            get { return _userName; }
            set
            {
                _userName = value;
                RaisePropertyChanged(() => UserName);
            }
        }

        /// <summary>
        /// A new command instance is created on every read, unlike ReloadCommand, and it runs a
        /// refresh without checking or setting IsBusy.
        /// </summary>
        public MyCommand UpdateMenuContent
        {
            get
            {
                return new MyCommand(
                    () => RefreshLeftMenu()
                );

                }               
            }
      
        /// <summary>
        /// Clears the menu and location name first so stale entries are not shown while the new
        /// data loads.
        /// </summary>
        private void ReloadTableView(LocationDataUpdateMessage obj)
        {
          MenuItems = new MenuViewModel();
		  CurrentLocationName = string.Empty;
          RefreshLeftMenu();
        }

        /// <summary>
        /// Makes two requests in sequence: user details for the welcome text, then the menu
        /// locations. The network indicator stays on across both and is switched off before the
        /// location result is handled. On success it builds the menu, stores the default location
        /// and opens a screen. On failure the first error code picks a recovery path.
        /// </summary>
        private async Task RefreshLeftMenu()
        {
            Mvx.Trace("RefreshLeftMenu - LeftMenuViewModel");

            NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, true);
            var detailsResponse =  await _accountFacade.GetUserInformation(new GetUserInfoRequest
            {
                UserId = CoreConfigSettings.UserId,
                AccessToken = CoreConfigSettings.AccessTokenInMemory,
                RefreshToken = LocalDataStore.GetCurrentRefreshToken()
            });
            // A failed user lookup still yields a greeting, just without the first name; for a
            // first name of Anna the text becomes the localised welcome, a space, then Anna.
            if (detailsResponse.Status == ResponseStatus.Success)
                UserName = string.Concat("LeftMenuWelcomeText".Local(), " ", detailsResponse.Content.FirstName);
            else
                UserName = "LeftMenuWelcomeText".Local();

	    var response = await _locationFacade.MenuLocations(
                new MenuLocationRequest
                {
                    AccessToken = CoreConfigSettings.AccessTokenInMemory,
                    RefreshToken = LocalDataStore.GetCurrentRefreshToken(),
                    UserId = CoreConfigSettings.UserId
                }
            );

            NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, false);

            if (response.Status == ResponseStatus.Success)
            {
                // The new menu is built in full and assigned once, so bindings never see a
                // half-filled list.
                var tempMenu = new MenuViewModel();
                var data = response.Content;

                // With no locations only the account section appears.
                if (data.Locations.Count > 0)
                    CreateMenuCollectionSet("LeftMenuLocationsHeader".Local(), tempMenu, data.Locations);

                var menuItemsAccountList = MenuAccountItems();
                tempMenu.GroupedList.Add(new MenuViewModel.SectionGroup("LeftMenuAccountHeader".Local(), menuItemsAccountList));
                MenuItems = tempMenu;

                // The server's default location overrides whatever CreateMenuCollectionSet picked
                // from the Current flags.
                _defaultLocation = data.DefaultLocation;
                SetCurrentProjectInSettings(_defaultLocation);

                //If the selected location has no zones show the location system error screen and return
                if (!_defaultLocation.HasZones)
                {
                    // On this path CloseLoginViewIfRequired runs before IsBusy is cleared, so
                    // during a ReloadCommand refresh no login close is published, while on the
                    // first load (IsBusy false) it is.
                    HideLoader();
                    ShowLocationSystemError();
                    CloseLoginViewIfRequired();
                    IsBusy = false;
                    return;
                }
                
                // The gateway flag from the response, not the location's own HasGateways, decides
                // between the tab bar and the error screen.
                if (data.HasGateway)
                {
                    ShowDefaultLocation();
                }
                else
                {
                    ShowLocationSystemError();
                }

                // Clearing IsBusy here publishes LocationsUpdateMessage, and it also makes the
                // later CloseLoginViewIfRequired publish the login close.
                IsBusy = false;
                HideLoader();

                // The successful response is passed on so any tokens it carries can replace the
                // stored ones.
                UpdateOAuthTokensIfRequired(response);
                CloseLoginViewIfRequired();
            }
            else if (response.Status == ResponseStatus.Failure)
            {
                // The error code is logged to analytics before any handling, whichever branch
                // follows.
                MvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "API Request", "Error:", response.ErrorResponse[0].Code.ToString()));
                switch (response.ErrorResponse[0].Code)
                {
                    case ErrorCode.EulaRequired:
                    case ErrorCode.LatestEulaNotAccepted:
                        ShowEulaViewIfNotShowing();

                        break;
                    case ErrorCode.ServerUnderMaintenance:
                        // The menu closes itself before the maintenance screen opens.
                        Close(this);
                        ShowViewModel<MaintenanceModeViewModel>();
                        break;
                    case ErrorCode.InvalidTokenError:
                        MvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "Login", "LoginTimeOut"));
                        // Signals the session timeout to subscribers; IsBusy is left as it is on
                        // this path.
                        MvxMessenger.Publish(new TimedOutMessage(this));
                        break;
                    case ErrorCode.NotAuthorizedError:
                        HandleUnAuthorisedError();
                        break;
                    case ErrorCode.NoLocationsExist:
                        // No locations counts as a finished load: the loader is hidden and the
                        // login view may close.
                        HideLoader();
                        ShowViewModel<ErrorNoLocationsViewModel>();
                        CloseLoginViewIfRequired();
                        IsBusy = false;
                        break;
                    case ErrorCode.InvalidUserPassword:
                        CloseLoginViewIfRequired();
                        IsBusy = false;
                        _analyticsService.AnalyticsFailureMessage(this, response.Status);
                        ShowViewModel<ErrorRequestViewModel>();
                        break;
                    default:
                        // Codes without a specific case show a generic alert; the loader stays
                        // visible.
                        _alert.ShowAlert("GenericServerErrorMessageTitle", "GenericServerErrorMessage", AlertPopupType.OK);
                        IsBusy = false;
                        break;
                }
            }
        }
        /// <summary>
        /// Builds the account section. Outside demo mode the EULA entry goes in at index 1, giving
        /// Account settings, EULA, Logout, Version; in demo mode the list is Account settings,
        /// Logout, Version. The version row cannot be selected and has no target screen.
        /// </summary>
        private List<MenuItemViewModel> MenuAccountItems()
        {
            var menuItemsAccountList = new List<MenuItemViewModel>
                {
                    new MenuItemViewModel
                    {
                        Caption = "LeftMenuAccountSettings".Local(),
                        ViewModelType = typeof (AccountSettingsViewModel),
                        LocationType = TypeOfLocation.Account,
                        IsLocationOwner = true
                    },
                    new MenuItemViewModel
                    {
                        Caption = "LeftMenuLogoutCell".Local(),
                        ViewModelType = typeof (LoginViewModel),
                        LocationType = TypeOfLocation.Logout,
                        IsLocationOwner = true
                    },
                    new MenuItemViewModel
                    {
                        Caption = "LeftMenuVersionText".Local() + ": " + Mvx.Resolve<Xamarin.Essentials.Interfaces.IAppInfo>().VersionString,
                        IsSelectable = false
                    }
                };

            if (DemoDetector.IsDemoActive()) return menuItemsAccountList;

            var eulaAccountMenuItem = new MenuItemViewModel
            {
                Caption = "EulaTitle".Local(),
                ViewModelType = typeof(EulaReadOnlyViewModel),
                LocationType = TypeOfLocation.EulaReadOnly,
                IsLocationOwner = true
            };

            menuItemsAccountList.Insert(1, eulaAccountMenuItem);
            return menuItemsAccountList;
        }

        /// <summary>
        /// Publishes the login close only while no refresh started by ReloadCommand is in progress.
        /// </summary>
        private void CloseLoginViewIfRequired()
        {
            if (IsBusy == false)
            {
                Mvx.Trace("Close Login View - Called from LeftMenuViewModel");
                MvxMessenger.Publish(new LoginCloseMessage(this));
            }
        }

        /// <summary>
        /// Adds one section of location items under the caption and sets _defaultLocation to the
        /// first location flagged Current, or null if none is.
        /// </summary>
        public void CreateMenuCollectionSet(string caption, MenuViewModel _newMenu, List<LocationItemModel> locations)
        {
            _defaultLocation = locations.FirstOrDefault(x => x.Current == true);

            var tempMenuSubContent = new List<MenuItemViewModel>();
            foreach (var location in locations)
            {
                tempMenuSubContent.Add(MenuItemViewModel.Parse(location));
            }
            _newMenu.GroupedList.Add(new MenuViewModel.SectionGroup(caption, tempMenuSubContent));
        }

        /// <summary>
        /// Reopens the screen recorded in CurrentSubViewModel. Both error types go through
        /// ShowLocationSystemError, which picks its own error screen. Types with no case here, such
        /// as the temperature control error screen, leave the view unchanged.
        /// </summary>
        public void ShowCurrentSubViewModel()
        {
            if (CurrentSubViewModel == typeof(ErrorNoGatewaysOrZonesViewModel))
            {
                ShowLocationSystemError();
                return;
            }
            if (CurrentSubViewModel == typeof(LocationUnauthorisedViewModel))
            {
                ShowDefaultUnauthorised();
                return;
            }
            if (CurrentSubViewModel == typeof(ErrorNoLocationsViewModel))
            {
                ShowLocationSystemError();
                return;
            }
            if (CurrentSubViewModel == typeof(AccountSettingsViewModel))
            {
                ShowAccountSettings();
                return;
            }
            if (CurrentSubViewModel == typeof(LocationViewModel) || CurrentSubViewModel == typeof(LocationSingleZoneViewModel))
            {
                // Prefers the location saved in settings, then the in-memory default, and falls
                // back to the error screen when neither has an ID.
                if (_locationSettings.CurrentLocationID != string.Empty)
                {
                    ShowCurrentLocation();
                    return;
                }
                if (_defaultLocation != null && _defaultLocation.Id != string.Empty)
                {
                    ShowDefaultLocation();
                    return;
                }
                // show some kind of error location screen (default could not be loaded)
                ShowLocationSystemError();   
            }
        }

        public void ShowAccountSettings()
        {
            CurrentSubViewModel = typeof(AccountSettingsViewModel);
            ShowViewModel<AccountSettingsViewModel>(new AccountSettingsViewModel.Parameters { UserId = CoreConfigSettings.UserId });
        }

        /// <summary>
        /// The gateway check runs first, so a location lacking both gateways and a temperature
        /// control system gets the no-gateways screen. With a null default location, or one that
        /// has both, no screen is opened. The ID comes from settings, which
        /// SetCurrentProjectInSettings keeps equal to the default location's ID.
        /// </summary>
        public void ShowLocationSystemError()
        {
            var locationName = _defaultLocation == null ? string.Empty  : _defaultLocation.Name;

            if (_defaultLocation != null && !_defaultLocation.HasGateways)
            {
                CurrentSubViewModel = typeof(ErrorNoGatewaysOrZonesViewModel);
                ShowViewModel<ErrorNoGatewaysOrZonesViewModel>(new ErrorNoGatewaysOrZonesViewModel.Parameters { LocationName = locationName, LocationId = _locationSettings.CurrentLocationID });
                return;
            }

            if (_defaultLocation != null && _defaultLocation.HasTempControlSystem == false)
            {
                CurrentSubViewModel = typeof(ErrorNoTemperatureControlSystemViewModel);
                ShowViewModel<ErrorNoTemperatureControlSystemViewModel>(new ErrorNoTemperatureControlSystemViewModel.Parameters { LocationName = locationName, LocationId = _locationSettings.CurrentLocationID });
                return;
            }
        }

        public void ShowDefaultUnauthorised()
        {
            CurrentSubViewModel = typeof(LocationUnauthorisedViewModel);
            // Requires _defaultLocation to be set, since its Name is read unchecked.
            ShowViewModel<LocationUnauthorisedViewModel>(new LocationErrorBaseViewModel.Parameters { LocationName = _defaultLocation.Name });
        }

        /// <summary>
        /// Opens the tab bar for the in-memory default location and records which comfort view type
        /// it uses.
        /// </summary>
        public void ShowDefaultLocation()
        {
            if (_defaultLocation.LocationViewType == LocationViewType.SingleZoneView)
            {
                CurrentSubViewModel = typeof(LocationSingleZoneViewModel);
            }
            else
            {
                CurrentSubViewModel = typeof(LocationViewModel);
            }

            // The comfort, security, weather and settings screens are tabs of the tab bar, which
            // picks the single- or multi-zone comfort tab from SystemType.
            ShowViewModel<LocationTabBarControllerViewModel>(new LocationTabBarControllerViewModel.Parameters
            {
                Id = _defaultLocation.Id,
                SystemId = _defaultLocation.SystemDeviceId,
                Name = _defaultLocation.Name,
                SystemType = _defaultLocation.LocationViewType,
                BuildingType = _defaultLocation.Type,
                City = _defaultLocation.City,
                Country = _defaultLocation.Country
            });
        }

        /// <summary>
        /// Builds the same tab bar from the values stored in the location settings instead of the
        /// default location, and marks the load as coming from saved data.
        /// </summary>
        public void ShowCurrentLocation()
        {
            if (_locationSettings.LocationViewType == LocationViewType.SingleZoneView)
            {
                CurrentSubViewModel = typeof(LocationSingleZoneViewModel);
            }
            else
            {
                // LocationViewType.MultipleZonesView
                CurrentSubViewModel = typeof(LocationViewModel);
            }

            ShowViewModel<LocationTabBarControllerViewModel>(new LocationTabBarControllerViewModel.Parameters
            {
                Id = _locationSettings.CurrentLocationID,
                SystemId = _locationSettings.SystemDeviceId,
                Name = _locationSettings.LocationName,
                SystemType = _locationSettings.LocationViewType,
                BuildingType = _locationSettings.LocationType,
                City = _locationSettings.LocationCity,
                Country = _locationSettings.LocationCountry,
                IsLoadFromSave = true
            });
        }

        /// <summary>
        /// Re-resolves both facades so requests after a demo switch go to the implementations
        /// registered at that point.
        /// </summary>
        private void ResetDemoMode(DemoModeMessage obj)
        {
            _locationFacade = Mvx.Resolve<ILocationFacade>();
            _accountFacade = Mvx.Resolve<IAccountFacade>();
        }

        /// <summary>
        /// The loader and location flags are always set as opposite values, so the view shows
        /// either the loader or the locations.
        /// </summary>
        private void ShowLoader()
        {
            HasLoader = true;
            HasLocations = false;
        }

        private void HideLoader()
        {
            HasLoader = false;
            HasLocations = true;
        }

        private bool _isBusy = false;
        /// <summary>
        /// Setting true shows the localised refreshing text. Setting false clears that text and
        /// publishes LocationsUpdateMessage each time, even if it was already false.
        /// </summary>
        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                RaisePropertyChanged(() => IsBusy);
                BusyMessage = _isBusy ? "LeftMenuRefreshing".Local() : String.Empty;

                if (!IsBusy)
                {
                    MvxMessenger.Publish(new ViewUpdateMessages.LocationsUpdateMessage(this));
                }
            }
        }

        /// <summary>
        /// Set false when a manual reload starts; nothing in this view model sets it true.
        /// </summary>
        public bool ShouldCloseMenu { get; set; }

        private string _busyMessage = String.Empty;
        public string BusyMessage
        {
            get { return _busyMessage; }
            set
            {
                _busyMessage = value;
                RaisePropertyChanged(() => BusyMessage);
            }

        }
        /// <summary>
        /// Starts as the localised pull-to-refresh text; only its own setter changes it.
        /// </summary>
        private string _busyMessageDroid = "LeftMenuPullToRefresh".Local();
        public string BusyMessageDroid
        {
            get { return _busyMessageDroid; }
            set
            {
                _busyMessageDroid = value;
                RaisePropertyChanged(() => BusyMessageDroid); 
            }
        }
        MvxSubscriptionToken _token;
        MvxSubscriptionToken _demoToken;
        MvxSubscriptionToken _locationChangedToken;
        private MyCommand _reloadCommand;

        /// <summary>
        /// Created once on first read and reused afterwards.
        /// </summary>
        public MyCommand ReloadCommand
        {
            get { return _reloadCommand ?? (_reloadCommand = new MyCommand(ExecuteReloadCommand)); }
        }

        /// <summary>
        /// Ignored while a refresh is already running. IsPresenting is set on the shared settings
        /// before the refresh starts, and most refresh outcomes set IsBusy back to false.
        /// </summary>
        private void ExecuteReloadCommand()
        {
            if (IsBusy == false)
            {
                IsBusy = true;
                ShouldCloseMenu = false;
                _locationSettings.IsPresenting = true;
                RefreshLeftMenu();
            }
        }
    }
}
