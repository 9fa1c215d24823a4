/*
 * Builds the tab set for one location's bottom tab bar and reports analytics about it. Init copies
 * the navigation Parameters into bindable properties and announces the location change. It then
 * reads the gateway, comfort, security and zone flags from LocationSettings and calls SetupTabs,
 * which picks one comfort tab variant and one security tab variant from those flags and always
 * adds weather and settings tabs. Every analytics event is built by
 * GetBottomTabsViewEventParameters, which inspects whichever tabs are assigned at that moment.
 * When the view becomes visible, a data-consent alert may be shown, and the user's answer is
 * pushed to the tracking services and stored in settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Platform;
using MvvmCross.Core.ViewModels;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.Resources.LocalStrings;
using static Lantalia.App.Core.Resources.TrackingParams;
using Lantalia.App.Core.Services;
using Lantalia.App.Core.ViewModels.Security;

namespace Lantalia.App.Core.ViewModels
{
    /// <summary>
    /// Controller view model that owns the child view models of each bottom tab and the analytics
    /// and consent logic shared by the tab bar.
    /// </summary>
    public class LocationTabBarControllerViewModel : BaseViewModel
    {
        /// <summary>
        /// Persisted settings: HasShownDataSharingPopup is read to decide whether to show the
        /// consent alert, and is written together with the crash and analytics statuses once the
        /// user answers.
        /// </summary>
        readonly Helpers.ISettings _settings;
        readonly ITrackingServicesWrapper _trackingServicesWrapper;

        bool _navigateToSettings;

        string _locationId;
        string _systemId;
        string _locationName;
        TypeOfBuilding _locationType;
        LocationViewType _locationSystemType;
        string _locationCity;
        string _locationCountry;
        bool _hasGateway;
        bool _isLoadFromSave;
        bool _hasSecuritySystem;
        bool _hasTempControlSystem;
        bool _hasZones;

        /// <summary>
        /// Tab slots. SetupTabs fills exactly one of the three comfort slots and one of the two
        /// security slots, so the others stay null and any binding to them must tolerate null.
        /// </summary>
        LocationViewModel _comfortTab;
        LocationSingleZoneViewModel _comfortSingleZoneTab;
        ErrorSystemBaseViewModel _comfortErrorTab;
        ErrorSecurityNoSystemViewModel _securityErrorTab;
        SecurityViewModel _securityTab;
        CurrentForecastViewModel _weatherTab;
        SettingsViewModel _settingsTab;

        public LocationTabBarControllerViewModel(IBaseIoCContainer baseServiceContainer,
                                                  ISettings settings,
                                                  ITrackingServicesWrapper trackingServicesWrapper) : base(baseServiceContainer)
        {
            _settings = settings;
            _trackingServicesWrapper = trackingServicesWrapper;
        }

        /// <summary>
        /// Expects parameters to be non-null. Every value is copied before the message is published
        /// and before SetupTabs runs, so both see the new location.
        /// </summary>
        public void Init(Parameters parameters)
        {
            LocationId = parameters.Id;
            SystemId = parameters.SystemId;
            LocationName = parameters.Name;
            LocationSystemType = parameters.SystemType;
            LocationType = parameters.BuildingType;
            LocationCity = parameters.City;
            LocationCountry = parameters.Country;
            IsLoadFromSave = parameters.IsLoadFromSave;

            MvxMessenger.Publish(new LocationChangedMessage(LocationName, this));

            // The capability flags come from LocationSettings, not from parameters. They must be
            // assigned before SetupTabs, because its branches depend on them.
            HasGateway = LocationSettings.HasGateways;
            HasTempControlSystem = LocationSettings.HasTempControlSystem;
            HasSecuritySystem = LocationSettings.HasSecuritySystem;
            HasZones = LocationSettings.HasZones;

            SetupTabs();
        }

        /// <summary>
        /// The comfort slot is chosen as follows. No gateway gives the no-system info screen, and a
        /// gateway without temperature control gives the no-thermostat error. Otherwise
        /// LocationSystemType picks the single-zone or multi-zone tab, and any other value gives
        /// the unknown-system error. Each error or info screen is tracked before its tab is
        /// assigned.
        /// </summary>
        void SetupTabs()
        {
            if (HasGateway)
            {
                if (HasTempControlSystem)
                {
                    switch (LocationSystemType)
                    {
                        case LocationViewType.SingleZone:
                            var singleZoneTab = Mvx.IocConstruct<LocationSingleZoneViewModel>();
                            // Child view models are created through the container and get their
                            // context by property assignment rather than Init. Only the multi-zone
                            // tab also receives IsLoadFromSave.
                            singleZoneTab.LocationId = LocationId;
                            singleZoneTab.SystemDeviceId = SystemId;
                            singleZoneTab.LocationName = LocationName;
                            singleZoneTab.LocationType = LocationType;
                            ComfortSingleZoneTab = singleZoneTab;
                            break;
                        case LocationViewType.MultiZone:
                            var comfortTab = Mvx.IocConstruct<LocationViewModel>();
                            comfortTab.LocationId = LocationId;
                            comfortTab.SystemDeviceId = SystemId;
                            comfortTab.LocationName = LocationName;
                            comfortTab.LocationType = LocationType;
                            comfortTab.IsLoadFromSave = IsLoadFromSave;
                            ComfortTab = comfortTab;
                            break;
                        default:
                            // This is tracked before any slot is filled, so on a first setup the
                            // event reports the comfort tab as not available and counts no
                            // security, weather or settings tab yet.
                            TrackErrorScreenDisplayedEvent("Unknown Comfort System");
                            ComfortErrorTab = Mvx.IocConstruct<ErrorComfortUnknownSystemViewModel>();
                            break;
                    }
                }
                else
                {
                    TrackErrorScreenDisplayedEvent("No Comfort Thermostat");
                    ComfortErrorTab = Mvx.IocConstruct<ErrorComfortNoThermostatViewModel>();
                }
            }
            else
            {
                TrackInfoScreenDisplayedEvent("No Comfort System");
                ComfortErrorTab = Mvx.IocConstruct<ErrorComfortNoSystemViewModel>();
            }

            if (HasSecuritySystem)
            {
                SecurityTab = Mvx.IocConstruct<SecurityViewModel>();
                // Gives the security tab a back-reference to this controller.
                SecurityTab.TabbarParent = this;
            }
            else
            {
                // By now the comfort slot is filled, so this event reports whether a real comfort
                // tab was chosen. For example, a multi-zone location without security sends "True"
                // and "False" for the two availability keys.
                TrackInfoScreenDisplayedEvent("No Security System");
                SecurityErrorTab = Mvx.IocConstruct<ErrorSecurityNoSystemViewModel>();
            }

            WeatherTab = Mvx.IocConstruct<CurrentForecastViewModel>();

            // The settings tab is the only child initialised here through Init. Its Parameters
            // carry the capability flags alongside the location identity.
            var viewModel = Mvx.IocConstruct<SettingsViewModel>();
            SettingsViewModel.Parameters parameters = new SettingsViewModel.Parameters
            {
                LocationId = LocationId,
                LocationName = LocationName,
                LocationType = LocationType,
                HasGateway = HasGateway,
                LocationCountry = LocationCountry,
                HasTempControlSystem = HasTempControlSystem,
                HasSecuritySystem = HasSecuritySystem
            };
            viewModel.Init(parameters);
            SettingsTab = viewModel;
        }

        public bool NavigateToSettings
        {
            get
            {
                return _navigateToSettings;
            }
            set
            {
                SetProperty(ref _navigateToSettings, value);
            }
        }
        /// <summary>
        /// Each setter below goes through SetProperty, which raises a change notification only when
        /// the new value differs, so bound views refresh when Init assigns them.
        /// </summary>
        public string LocationId
        {
            get
            {
                return _locationId;
            }
            set
            {
                SetProperty(ref _locationId, value);
            }
        }
        public string SystemId
        {
            get
            {
                return _systemId;
            }
            set
            {
                SetProperty(ref _systemId, value);
            }
        }       
        public string LocationName
        {
            get
            {
                return _locationName;
            }
            set
            {
                SetProperty(ref _locationName, value);
            }
        }
        public TypeOfBuilding LocationType
        {
            get
            {
                return _locationType;
            }
            set
            {
                SetProperty(ref _locationType, value);
            }
        }
        public LocationViewType LocationSystemType
        {
            get
            {
                return _locationSystemType;
            }
            set
            {
                SetProperty(ref _locationSystemType, value);
            }
        }
        public string LocationCity
        {
            get
            {
                return _locationCity;
            }
            set
            {
                SetProperty(ref _locationCity, value);
            }
        }
        public string LocationCountry
        {
            get
            {
                return _locationCountry;
            }
            set
            {
                SetProperty(ref _locationCountry, value);
            }
        }
        /// <summary>
        /// The Has* flags are assigned in Init and drive SetupTabs. Setting them later does not
        /// rebuild the tabs.
        /// </summary>
        public bool HasGateway
        {
            get
            {
                return _hasGateway;
            }
            set
            {
                SetProperty(ref _hasGateway, value);
            }
        }
        public bool IsLoadFromSave
        {
            get
            {
                return _isLoadFromSave;
            }
            set
            {
                SetProperty(ref _isLoadFromSave, value);
            }
        }
        public bool HasSecuritySystem
        {
            get
            {
                return _hasSecuritySystem;
            }
            set
            {
                SetProperty(ref _hasSecuritySystem, value);
            }
        }
        public bool HasTempControlSystem
        {
            get
            {
                return _hasTempControlSystem;
            }
            set
            {
                SetProperty(ref _hasTempControlSystem, value);
            }
        }
        public bool HasZones
        {
            get
            {
                return _hasZones;
            }
            set
            {
                SetProperty(ref _hasZones, value);
            }
        }
        /// <summary>
        /// Filled only for a multi-zone location that has a gateway and temperature control.
        /// </summary>
        public LocationViewModel ComfortTab
        {
            get
            {
                return _comfortTab;
            }
            set
            {
                SetProperty(ref _comfortTab, value);
            }
        }
        /// <summary>
        /// Filled only for a single-zone location that has a gateway and temperature control.
        /// </summary>
        public LocationSingleZoneViewModel ComfortSingleZoneTab
        {
            get
            {
                return _comfortSingleZoneTab;
            }
            set
            {
                SetProperty(ref _comfortSingleZoneTab, value);
            }
        }
        /// <summary>
        /// Holds whichever comfort error or info screen SetupTabs chose. It is typed as the shared
        /// base class so all three screen kinds fit in one slot.
        /// </summary>
        public ErrorSystemBaseViewModel ComfortErrorTab
        {
            get
            {
                return _comfortErrorTab;
            }
            set
            {
                SetProperty(ref _comfortErrorTab, value);
            }
        }
        public ErrorSecurityNoSystemViewModel SecurityErrorTab
        {
            get
            {
                return _securityErrorTab;
            }
            set
            {
                SetProperty(ref _securityErrorTab, value);
            }
        }
        public SecurityViewModel SecurityTab
        {
            get
            {
                return _securityTab;
            }
            set
            {
                SetProperty(ref _securityTab, value);
            }
        }
        public CurrentForecastViewModel WeatherTab
        {
            get
            {
                return _weatherTab;
            }
            set
            {
                SetProperty(ref _weatherTab, value);
            }
        }
        public SettingsViewModel SettingsTab
        {
            get
            {
                return _settingsTab;
            }
            set
            {
                SetProperty(ref _settingsTab, value);
            }
        }

        /// <summary>
        /// Public entry for tab-bar analytics: the caller names the event, and the parameters
        /// describe the current tabs and location.
        /// </summary>
        public void TrackBottomTabsViewEvent(string eventName)
        {
            var eventParameters = GetBottomTabsViewEventParameters();
            AppAnalyticsService.TrackEvent(eventName, eventParameters);
        }

        /// <summary>
        /// Records which error or info screen a tab shows instead of its normal content.
        /// </summary>
        void TrackErrorScreenDisplayedEvent(string errorScreen)
        {
            // The screen name is stored under the same key that is used as the event name, so the
            // event and its detail share one key.
            var eventParameters = GetBottomTabsViewEventParameters();
            eventParameters[Error.Keys.DisplayedErrorScreen] = errorScreen;
            AppAnalyticsService.TrackEvent(Error.Keys.DisplayedErrorScreen, eventParameters);
        }

        /// <summary>
        /// Same shape as the error tracker but under the info keys. SetupTabs uses it for the "No
        /// Comfort System" and "No Security System" screens.
        /// </summary>
        void TrackInfoScreenDisplayedEvent(string infoScreen)
        {
            var eventParameters = GetBottomTabsViewEventParameters();
            eventParameters[Info.Keys.DisplayedInfoScreen] = infoScreen;
            AppAnalyticsService.TrackEvent(Info.Keys.DisplayedInfoScreen, eventParameters);
        }

        protected override void OnVisibilityChanged()
        {
            base.OnVisibilityChanged();
            if (IsVisible)
            {
                // The alert is awaited inside a thread-pool task and the task is discarded, so the
                // visibility change returns without waiting for the user's answer.
                _ = Task.Run(async () =>
                {
                    await ShowDataConsentAlertAsync();
                });
            }
        }

        async Task ShowDataConsentAlertAsync()
        {
            // Nothing is shown in demo mode or once the popup flag is set. Both are re-checked on
            // every visibility change.
            if (!DemoDetector.IsDemoActive())
            {
                if (!_settings.HasShownDataSharingPopup)
                {
                    var response = await AlertService.ShowAsync(LocalStrings.DataConsentAlertTitle,
                                                                       LocalStrings.DataConsentAlertMessage,
                                                                       LocalStrings.DataConsentAlertMessageEulaOption,
                                                                       LocalStrings.DataConsentAlertMessageDeclineOption,
                                                                       LocalStrings.DataConsentAlertMessageAcceptOption);
                    // The answer is matched against the button strings themselves. Choosing the
                    // EULA only navigates and leaves the flag unset, so the alert comes back on
                    // the next visibility. A response that matches no button also saves nothing.
                    if (response == LocalStrings.DataConsentAlertMessageEulaOption)
                    {
                        NavigationService.Navigate<EulaReadOnlyViewModel>();
                    }
                    else if (response == LocalStrings.DataConsentAlertMessageAcceptOption)
                    {
                        await SetDataConsentChoice(TrackingServiceStatus.Enabled);
                    }
                    else if (response == LocalStrings.DataConsentAlertMessageDeclineOption)
                    {
                        await SetDataConsentChoice(TrackingServiceStatus.Disabled);
                    }
                }
            }
        }

        async Task SetDataConsentChoice(TrackingServiceStatus trackingStatus)
        {
            // Analytics and crash reporting are awaited in turn before the synchronous Localytics
            // call, so all three receive the same status.
            await _trackingServicesWrapper.SetAppCenterAnalyticsStatusAsync(trackingStatus);
            await _trackingServicesWrapper.SetAppCenterCrashesStatusAsync(trackingStatus);
            _trackingServicesWrapper.SetLocalyticsStatus(trackingStatus);

            // Settings are written after the services, and the popup flag is set last, so if any
            // earlier call throws the alert is offered again.
            _settings.CrashesStatus = trackingStatus;
            _settings.AnalyticsStatus = trackingStatus;
            _settings.HasShownDataSharingPopup = true;
        }

        Dictionary<string, string> GetBottomTabsViewEventParameters()
        {
            // The list captures the slot values now, and Where filters out the null ones lazily
            // each time an OfType check below enumerates it.
            var tabs = new List<BaseViewModel>
            {
                ComfortTab,
                ComfortSingleZoneTab,
                ComfortErrorTab,
                SecurityErrorTab,
                SecurityTab,
                WeatherTab,
                SettingsTab
            }.Where(t => t != null);

            // True when either real comfort view is present. Error and info screens do not count.
            var isLocationAvailableInComfortTab = tabs.OfType<LocationViewModel>().Any() ||
                                                  tabs.OfType<LocationSingleZoneViewModel>().Any();

            var isSecuritySystemAvailableInSecurityTab = tabs.OfType<SecurityViewModel>().Any();
            // Null free-text fields are sent as "Unavailable", and both enum fields are sent
            // through ToString. All values are strings because the analytics call takes a string
            // dictionary.
            return new Dictionary<string, string>
            {
                { "Location Available In Comfort Tab", isLocationAvailableInComfortTab.ToString() },
                { "Security System Available In Security Tab", isSecuritySystemAvailableInSecurityTab.ToString() },
                { "Current Location Type", LocationType.ToString() },
                { "Current Location System Type", LocationSystemType.ToString() },
                { "Current Location Name", LocationName ?? "Unavailable" },
                { "Current Location Country", LocationCountry ?? "Unavailable" },
                { "Current Location City", LocationCity ?? "Unavailable" },
                { "View", "Bottom Tabs" },
                { "Language", Shared.Values.Language }
            };
        }

        /// <summary>
        /// Navigation arguments that Init copies one-to-one into the properties. SystemType becomes
        /// LocationSystemType, which selects the comfort tab variant, and BuildingType becomes
        /// LocationType.
        /// </summary>
        public class Parameters
        {
            public string Id { get; set; }
            public string SystemId { get; set; }
            public string Name { get; set; }
            public LocationViewType SystemType { get; set; }
            public TypeOfBuilding BuildingType { get; set; }
            public string City { get; set; }
            public string Country { get; set; }
            public bool IsLoadFromSave { get; set; }
        }
    }
}
