/*
 * Turns location models into side-menu entries and decides where the app goes when an entry is
 * tapped. Parse copies a LocationItemModel's fields into a new entry and picks its ViewModelType
 * through GetViewTypeForLocation. ShowSelectedMenuItem then reads those same fields: it publishes
 * selection, side-panel, current-item and analytics messages, fills the shared location settings
 * for location entries, and calls ShowViewModel with parameters built from the entry. Most
 * properties raise change notifications so bound menu rows update, but ViewModelType,
 * LocationCity, LocationCountry and HeatingSystemType do not.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Core.ViewModels;
using LocalDataStore.Interfaces;
using Lantalia.App.Core.Messages;
using static Lantalia.App.Core.Messages.ViewUpdateMessages;
using Lantalia.App.Core.Services;
using Lantalia.App.Core.Services.Config;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.App.Core.ViewModels
{
    /// <summary>
    /// One side-menu entry: a home, the account page, the terms page or log-out. Its command routes
    /// to the view for that entry and logs the analytics events.
    /// </summary>
    public class MenuItemViewModel : MvxViewModel
    {


        readonly IMvxMessenger _mvxMessenger;
        private readonly ILocalDataStore _localDataStore;
        private readonly ICoreConfigSettingsService _coreConfigSettings;

        string _caption;
        int _alertCount;
        bool _current;
        string _locationId;

        int _locationTimeOffset;
        TypeOfLocation _locationType;
        bool _isLocationOwner;

        MenuItemInfo _menuItemInfo;
        bool _hasGateways;
        bool _hasTemperatureControlSystem;

        bool _isDefaultLocation;
        private bool _isSelected;
        private bool _isSelectable;
        private bool _isHighLighted;

        public MenuItemViewModel()
        {
            // Dependencies come from the Mvx container rather than constructor parameters, so the
            // parameterless constructor used by Parse works; these services must be registered
            // before any entry is created.
            _mvxMessenger = Mvx.Resolve<IMvxMessenger>();
            _localDataStore = Mvx.Resolve<ILocalDataStore>();
            _coreConfigSettings = Mvx.Resolve<ICoreConfigSettingsService>();
            // New entries start unselected but selectable, so a tap runs the command until
            // IsSelectable is turned off.
            IsSelected = false;
            IsSelectable = true;
        }

        public string Caption
        {
            get { return _caption; }
            set
            {
                // Captions longer than 22 characters are cut to 17, with one trailing space
                // dropped, and "..." added, then upper-cased. Example: a 30-character name becomes
                // 17 characters plus "..." (20 in all). A null value throws.
                var cutoffLength = 22;

                
                // The test is strictly greater than 22, so a name of exactly 22 characters is kept
                // whole and only upper-cased.
                if (value.Length > cutoffLength)
                {
                    // 22 - 5 keeps 17 characters. If the 17th is a space it is dropped, so the
                    // result is 16 characters plus "..." (19 in all) instead of 20.
                    value = value.Substring(0, cutoffLength - 5);
                    // Only a single trailing space is removed; more would remain before the "...".
                    if(value.EndsWith(" "))
                        value = value.Substring(0, value.Length - 1);

                    value += "...";
                }
                // Stored upper-cased, so the location name passed on from _caption is the
                // shortened, upper-case form.
                _caption = value.ToUpper();
                // The notification is raised after the shortened, upper-cased value is stored, so
                // bindings read the final text.
                RaisePropertyChanged(() => Caption);

            }
        }
           

        public int AlertCount
        {
            get { return _alertCount; }
            set
            {
                _alertCount = value;
                RaisePropertyChanged(() => AlertCount);
            }
        }

        public bool Current
        {
            get { return _current; }
            set
            {
                _current = value;
                RaisePropertyChanged(() => Current);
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

        public int LocationTimeOffset
        {
            get { return _locationTimeOffset; }
            set
            {
                _locationTimeOffset = value;
                RaisePropertyChanged(() => LocationTimeOffset);
            }
        }
        public TypeOfLocation LocationType
        {
            get { return _locationType; }
            set
            {
                _locationType = value;
                RaisePropertyChanged(() => LocationType);
            }
        }

        public bool IsLocationOwner
        {
            get { return _isLocationOwner; }
            set
            {
                _isLocationOwner = value;
                RaisePropertyChanged(() => IsLocationOwner);
            }
        }
        /// <summary>
        /// ViewModelType is what the tap command branches on. A null value means the command stops
        /// right after hiding the side panel. It raises no notification.
        /// </summary>
        public Type ViewModelType { set; get; }

        /// <summary>
        /// The command never reads MenuItemDisplayInfo; its own ViewModelType and Current are
        /// separate from the entry's properties of the same names.
        /// </summary>
        public MenuItemInfo MenuItemDisplayInfo
        {
            get { return _menuItemInfo; }
            set
            {
                _menuItemInfo = value;
                RaisePropertyChanged(() => MenuItemDisplayInfo);
            }
        }

        public bool HasGateways
        {
            get { return _hasGateways; }
            set
            {
                _hasGateways = value;
                RaisePropertyChanged(() => HasGateways);
            }
        }

        public bool HasTemperatureControlSystem
        {
            get { return _hasTemperatureControlSystem; }
            set
            {
                _hasTemperatureControlSystem = value;
                RaisePropertyChanged(() => HasTemperatureControlSystem);
            }
        }

        public bool IsDefaultLocation
        {
            get { return _isDefaultLocation; }
            set
            {
                _isDefaultLocation = value;
                RaisePropertyChanged(() => IsDefaultLocation);
            }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                RaisePropertyChanged(() => IsSelected);
            }
        }

        public bool IsSelectable
        {
            get { return _isSelectable; }
            set
            {
                _isSelectable = value;
                RaisePropertyChanged(() => IsSelectable);
            }
        }

        public bool IsHighLighted
        {
            get { return _isHighLighted; }
            set
            {
                _isHighLighted = value;
                RaisePropertyChanged(() => IsHighLighted);
            }
        }

        /// <summary>
        /// A new command is built on every read of this property, so bindings do not share one
        /// instance.
        /// </summary>
        public MyCommand ShowSelectedMenuItem => new MyCommand(() =>
        {
            // Entries marked not selectable do nothing at all, not even close the side panel.
            if (!IsSelectable)
            {
                return;
            }
            if (ViewModelType == typeof(LocationViewModel)
                || ViewModelType == typeof(LocationSingleZoneViewModel)
                || ViewModelType == typeof(AccountSettingsViewModel)
                || ViewModelType == typeof(EulaReadOnlyViewModel))
            {
                // Published before the panel hides and before the null-type check, so selection is
                // announced even for an entry that then opens nothing.
                _mvxMessenger.Publish(new LocationEntrySelectedMessage(this) { LocationId = LocationId});
            }

            _mvxMessenger.Publish(new HideSidePanelMessage(this));

            if(ViewModelType == null)
            {
                return;
            }

            // Branches are tried in this order: log-out, account, terms, location home views,
            // unknown system, then any other type. The terms branch is chosen by LocationType
            // rather than ViewModelType.
            if (ViewModelType == typeof(LoginViewModel))
            {
                // Static flag shared across all menu items, so a second tap on log-out while one
                // is under way is ignored.
                if (LoginViewModel.LoggingOutStarted)
                {
                    // Do Nothing as it is already logging out
                    return;
                }
                // The flag is set before the analytics message and navigation, so a tap arriving
                // during those steps already sees it set.
                LoginViewModel.LoggingOutStarted = true;
                // The messenger is resolved again from the container here, rather than read from
                // _mvxMessenger.
                MvvmCross.Platform.Mvx.Resolve<IMvxMessenger>().Publish
                    (new AnalyticsTrackEventMessage(this, "Menu", "On click", "MenuLogoutClick"));
                ShowViewModel(ViewModelType);
            }
            else if (ViewModelType == typeof(AccountSettingsViewModel))
            {
                // The analytics event is published first, then the current-item update carrying
                // the account type and caption, then navigation with the user id from the config
                // settings.
                _mvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "Menu", "On click", "MenuAccountInformationClick"));
                _mvxMessenger.Publish(new UpdateLeftMenuCurrentItemMessage(this, typeof(AccountSettingsViewModel), _caption));
                ShowViewModel<AccountSettingsViewModel>(new AccountSettingsViewModel.Parameters()
                    {
                        UserId = _coreConfigSettings.UserId
                    });
            }
            else if (LocationType == TypeOfLocation.EulaReadOnly)
            {
                // The terms view is opened with no parameters, and no location settings are
                // written.
                _mvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "Menu", "On click", "MenuTermsAndConditionClick"));
                _mvxMessenger.Publish(new UpdateLeftMenuCurrentItemMessage(this, typeof(EulaReadOnlyViewModel), _caption));
                ShowViewModel<EulaReadOnlyViewModel>();
            }
            else if (ViewModelType == typeof(LocationViewModel) || ViewModelType == typeof(LocationSingleZoneViewModel))
            {
                // Shared location settings are filled before navigating, so the home or error view
                // reads the tapped location.
                var locationSettingsService = Mvx.Resolve<ILocationSettings>();
                locationSettingsService.LocationCity = LocationCity;
                locationSettingsService.LocationCountry = LocationCountry;
                locationSettingsService.TimeOffsetMinutes = LocationTimeOffset;
                locationSettingsService.CurrentLocationID = LocationId;
                locationSettingsService.IsLocationOwner = IsLocationOwner;
                // Caption is the shortened, upper-case form, so settings readers get the trimmed
                // name rather than the model's full name.
                locationSettingsService.LocationName = Caption;
                locationSettingsService.HasGateways = HasGateways;
                locationSettingsService.HeatingSystemType = HeatingSystemType;
                // The location type is converted to TypeOfBuilding by its numeric value, so both
                // enums must keep matching values.
                locationSettingsService.LocationType = (TypeOfBuilding)LocationType;


                // A full home view needs both gateways and a temperature control system; otherwise
                // an error view names which is missing, gateways checked first.
                if (HasGateways && HasTemperatureControlSystem)
                {
                    MvvmCross.Platform.Platform.MvxTrace.Trace("MenuItemViewModel.ItemPressed - Loc: " + LocationId);
                    // The outer branch admits only LocationViewModel and
                    // LocationSingleZoneViewModel, so the else below always handles the
                    // single-zone type.
                    if (ViewModelType == typeof(LocationViewModel))

                    {
                        _mvxMessenger.Publish(new UpdateLeftMenuCurrentItemMessage(this, typeof(LocationViewModel), _caption));
                        ShowViewModel<LocationViewModel>(new LocationViewModel.Parameters()
                        {
                            LocationId = _locationId,
                            LocationName = _caption,
                            LocationType = (TypeOfBuilding)_locationType
                        });
                    }
                    else
                    {
                        _mvxMessenger.Publish(new UpdateLeftMenuCurrentItemMessage(this, typeof(LocationSingleZoneViewModel), _caption));
                        ShowViewModel<LocationSingleZoneViewModel>(new LocationSingleZoneViewModel.Parameters()
                        {
                            LocationId = _locationId,
                            LocationName = _caption,
                            LocationType = (TypeOfBuilding)_locationType
                        });
                    }
                }
                else if(!HasGateways)
                {
                    _mvxMessenger.Publish(new UpdateLeftMenuCurrentItemMessage(this, typeof(ErrorNoGatewaysOrZonesViewModel), _caption));
                    // The error views take the uncast TypeOfLocation, unlike the home views, which
                    // receive TypeOfBuilding.
                    ShowViewModel<ErrorNoGatewaysOrZonesViewModel>(new ErrorNoGatewaysOrZonesViewModel.Parameters()
                    {
                        LocationName = _caption,
                        LocationId = _locationId,
                        LocationType = _locationType
                    });
                }
                else if(!HasTemperatureControlSystem)
                {
                    _mvxMessenger.Publish(new UpdateLeftMenuCurrentItemMessage(this, typeof(ErrorNoTemperatureControlSystemViewModel), _caption));
                    ShowViewModel<ErrorNoTemperatureControlSystemViewModel>(new ErrorNoTemperatureControlSystemViewModel.Parameters()
                    {
                        LocationName = _caption,
                        LocationId = _locationId,
                        LocationType = _locationType
                    });
                }
            }
            else if (ViewModelType == typeof(ErrorUnknownSystemViewModel))
            {
                _mvxMessenger.Publish(new UpdateLeftMenuCurrentItemMessage(this, typeof(ErrorUnknownSystemViewModel), _caption));
                ShowViewModel<ErrorUnknownSystemViewModel>(new ErrorUnknownSystemViewModel.Parameters()
                {
                    LocationName = _caption,
                    LocationId = _locationId,
                    LocationType = _locationType
                });
            }
            else
            {
                // Any other type is opened with no parameters and without the current-item or
                // analytics messages published above.
                ShowViewModel(ViewModelType);
            }
        });

        public class MenuItemInfo
        {
            public Type ViewModelType { get; set; }
            public bool Current { get; set; }
        }

        public string LocationCity { get; set; }

        public string LocationCountry { get; set; }

        /// <summary>
        /// Builds a menu entry from a location model; Country is converted with ToString, so a null
        /// Country throws.
        /// </summary>
        public static MenuItemViewModel Parse(LocationItemModel locationItemModel)
        {
            // The view type is chosen before the entry is built, from the model's LocationViewType
            // and HasGateways.
            Type viewType = GetViewTypeForLocation(locationItemModel);

            // The object initializer runs each setter in turn, so Caption applies its shortening
            // to Name, and a null Name throws in that setter. The model's Type is converted to
            // TypeOfLocation by numeric value.
            var returnItem = new MenuItemViewModel()
            {
                Caption = locationItemModel.Name,
                LocationId = locationItemModel.Id,
                LocationType = (TypeOfLocation)locationItemModel.Type,
                LocationCity = locationItemModel.City,
                LocationCountry = locationItemModel.Country.ToString(),
                LocationTimeOffset = locationItemModel.TimeOffset,
                HasGateways = locationItemModel.HasGateways,
                IsDefaultLocation = locationItemModel.IsDefault,
                Current = locationItemModel.Current,
                IsLocationOwner = locationItemModel.IsOwner,
                ViewModelType = viewType,
                HeatingSystemType = locationItemModel.HeatingSystemType,
                HasTemperatureControlSystem = locationItemModel.HasTempControlSystem
            };

            return returnItem;
        }

        private static Type GetViewTypeForLocation(LocationItemModel locationItem)
        {
            // Single-zone and multi-zone types win; otherwise a location with gateways but an
            // unknown view type gets the unknown-system error view, and one without gateways gets
            // LocationViewModel and ends on the no-gateways error view when tapped.
            if (locationItem.LocationViewType == LocationViewType.SZ)
            {
                return typeof(LocationSingleZoneViewModel);
            }

            if (locationItem.LocationViewType == LocationViewType.MZ)
            {
                return typeof(LocationViewModel);
            }

            return locationItem.HasGateways ? typeof(ErrorUnknownSystemViewModel) : typeof(LocationViewModel);
        }

        /// <summary>
        /// No change notification is raised for this property, unlike the others.
        /// </summary>
        public HeatingSystemType HeatingSystemType
        {
            get
            {
                return _heatingSystemType;
            }

            set
            {
                _heatingSystemType = value;
            }
        }

        /// <summary>
        /// Copies into a new collection; the source collection is not changed or watched.
        /// </summary>
        public static ObservableCollection<MenuItemViewModel> Parse(ObservableCollection<LocationItemModel> locationItemModel)
        {
            var returnItems = new ObservableCollection<MenuItemViewModel>();
            // The method group resolves to the single-item Parse. ToList builds every entry before
            // any is added, so a null element throws before the returned collection is filled. An
            // empty source yields an empty collection.
            var items = locationItemModel.Select<LocationItemModel, MenuItemViewModel>(Parse).ToList();

            foreach (var menuItemViewModel in items)
            {
                // Items are added one by one to a collection nobody observes yet, so no change
                // events reach bindings during the copy.
                returnItems.Add(menuItemViewModel);
            }

            return returnItems;

        }
        /// <summary>
        /// This is the backing field for HeatingSystemType. Parse sets it, and the tap command
        /// copies it into the location settings.
        /// </summary>
        private HeatingSystemType _heatingSystemType;
    }
}
