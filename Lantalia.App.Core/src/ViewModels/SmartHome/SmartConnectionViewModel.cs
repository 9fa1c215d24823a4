/*
 * Backs the smart-connection settings screen, which maps each alarm state (armed, partially armed,
 * disarmed) to an optional quick action. The constructor builds a lookup from quick-action names
 * to localized labels and starts GetVendorData. GetVendorData loads the user's vendor data into
 * LocationSettings once and reads the current location's three choices from its SmartConnections
 * entries. Setting any choice property refreshes its label and calls UpdateVendorData, which edits
 * the matching entry in the cached data and uploads the data for all locations through the
 * security-link facade. SelectQuickAction opens the picker screen with the state's title and its
 * current choice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices.ComTypes;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using Newtonsoft.Json;
using Lantalia.App.Core.Enums;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Services;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models.Enums;
using Honeywell.DataServices.Common.Facades.Models;
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Models.RequestResponses.App;

namespace Lantalia.App.Core.ViewModels.SmartHome
{
    public class SmartConnectionViewModel:SettingsViewModelBase
    {
        private readonly ISecurityLinkFacade _securityLinkFacade;
        private readonly IMvxMessenger _messenger;
        /// <summary>
        /// Set only while waiting for the first partial-arm update; UpdatePartialArmMode
        /// unsubscribes and clears it.
        /// </summary>
        private MvxSubscriptionToken _updatePartialArmToken;
        /// <summary>
        /// Maps a quick-action enum name to its localized label and is read by the three label
        /// properties.
        /// </summary>
        private Dictionary<string, string> _quickActionList;
        private QuickActionType? _armedQuickAction;
        private QuickActionType? _partiallyArmedQuickAction;
        private QuickActionType? _disarmedQuickAction;

        public SmartConnectionViewModel(IBaseIoCContainer baseIoCContainer, ISecurityLinkFacade securityLinkFacade, IMvxMessenger messenger,
            IRequestIdService requestIdService) :
            base(baseIoCContainer, requestIdService)
        {
            Title = Resources.LocalStrings.LocalStrings.SmartConnectionTitle.ToUpper();
            SectionHeader = Resources.LocalStrings.LocalStrings.SmartConnectionSectionHeader;
            _securityLinkFacade = securityLinkFacade;
            _messenger = messenger;
            if (LocationSettings.SystemModesConfiguration != null)
            {
                var quickActionList = new Dictionary<string, string>();
                // The none entry uses the localized text as both key and label, and the label
                // properties fall back to this key when a choice is null.
                quickActionList.Add(Resources.LocalStrings.LocalStrings.QuickActionNone, Resources.LocalStrings.LocalStrings.QuickActionNone);
                for (int i = 0; i < LocationSettings.SystemModesConfiguration.Count(); i++)
                {
                    var quickMode = LocationSettings.SystemModesConfiguration[i].SystemMode;
                    // Keyed by the enum name, so a label can be found from the choice's ToString;
                    // each SystemMode must be distinct because Dictionary.Add throws on a repeated
                    // key.
                    quickActionList.Add(quickMode.ToString(), quickMode.GetQuickModeLocalisedName());
                }
                QuickActionList = quickActionList;
            }
            // GetVendorData is async void: when a fetch is needed, the constructor goes on before
            // the data arrives, and the choices show up later through property-change
            // notifications.
            GetVendorData();
            // While partial-arm mode is not known to be available, the view model listens for the
            // message that reports it.
            if (!ShowPartiallyArmedButton)
            {
                _updatePartialArmToken = _messenger.Subscribe<LocationPartialArmModeUpdateMessage>(UpdatePartialArmMode);
            }
        }

        public async void GetVendorData()
        {
            // Fetched only while the cache is empty. On a failed response the cache stays null,
            // the choices stay unset, and the next call tries again.
            if (LocationSettings.AllLocationsVendorData == null)
            {
                var getSmartConnectionUserData = await _securityLinkFacade.GetSmartConnectionUserData(new SmartConnectionVendorDataRequest
                {
                    UserId = CoreConfigSettings.UserId,
                    AccessToken = CoreConfigSettings.AccessTokenInMemory,
                    RefreshToken = LocalDataStore.GetCurrentRefreshToken()
                });

                if (getSmartConnectionUserData.Status == ResponseStatus.Success)
                {
                    LocationSettings.AllLocationsVendorData = getSmartConnectionUserData.Content.Locations;
                }
            }

            // With no cache or no entry for the current location, nothing is parsed, but the
            // update message below is still published.
            var locationData = LocationSettings.AllLocationsVendorData?.FirstOrDefault(x => x.LocationId == LocationSettings.CurrentLocationID);
            if (locationData?.Config?.SmartConnections != null)
            {
                // SmartConnections is a list of single-key dictionaries, and the first one holding
                // the key wins. Enum.TryParse ignores case, and text that is not a
                // QuickActionType name is skipped.
                var get = locationData.Config.SmartConnections.FirstOrDefault(x => x.ContainsKey("armed"));
                if (get != null && Enum.TryParse(get["armed"], true, out QuickActionType armed))
                {
                    // Going through the setter also runs UpdateVendorData, so each key loaded here
                    // sends a write-back request to the server.
                    ArmedQuickAction = armed;
                }
                var getPartialArmed = locationData.Config.SmartConnections.FirstOrDefault(x => x.ContainsKey("partialArmed"));
                if (getPartialArmed != null && Enum.TryParse(getPartialArmed["partialArmed"], true, out QuickActionType partialArmed))
                {
                    PartiallyArmedQuickAction = partialArmed;
                }
                var getDisarmed = locationData.Config.SmartConnections.FirstOrDefault(x => x.ContainsKey("disarmed"));
                if (getDisarmed != null && Enum.TryParse(getDisarmed["disarmed"], true, out QuickActionType disarmed))
                {
                    DisarmedQuickAction = disarmed;
                }
            }
            // Published on every run, whether or not any choice was found.
            MvxMessenger.Publish(new SettingsVendorDataUpdatedMessage(this));
        }

        public void SelectQuickAction(SystemStatus status)
        {
            var modeTitle = string.Empty;
            QuickActionType? modeQuick=null;
            // Statuses other than the three handled here leave the title empty and the choice
            // null, and the picker still opens.
            switch (status)
            {
                case SystemStatus.Armed:
                    TrackConnectedRulesViewEvent("Select Armed");
                    modeTitle = ArmedText;
                    modeQuick = ArmedQuickAction;
                    break;
                case SystemStatus.PartiallyArmed:
                    TrackConnectedRulesViewEvent("Select Partially Armed");
                    modeTitle = PartiallyArmedText;
                    modeQuick = PartiallyArmedQuickAction;
                    break;
                case SystemStatus.Disarmed:
                    TrackConnectedRulesViewEvent("Select Disarmed");
                    modeTitle = DisarmedText;
                    modeQuick = DisarmedQuickAction;
                    break;
            }
            // The status is passed on so that the picker's change messages can name the state the
            // choice belongs to.
            NavigationService.Navigate<SmartConnectionSelectQuickActionViewModel>(new SmartConnectionSelectQuickActionViewModel.Parameters() { Title = modeTitle, SelectedQuickAction = modeQuick, Status = status });
        }

        public string IntroTitleText => Resources.LocalStrings.LocalStrings.SmartConnectionIntroTitle;

        public string DescriptionText => Resources.LocalStrings.LocalStrings.SmartConnectionIntroDescription;

        public string SecuritySectionHeaderText => Resources.LocalStrings.LocalStrings.SmartConnectionSectionHeader;

        public string ArmedText => Resources.LocalStrings.LocalStrings.SmartConnectionArm;

        public string PartiallyArmedText => Resources.LocalStrings.LocalStrings.SmartConnectionPartiallyArm;

        public string DisarmedText => Resources.LocalStrings.LocalStrings.SmartConnectionDisarm;

        public string QuickActionInstructionTextText => Resources.LocalStrings.LocalStrings.SmartConnectionQuickActionIntro;

        /// <summary>
        /// Declared without override, so it hides the base method, and the tracking runs only when
        /// the call is made through this type.
        /// </summary>
        public void CloseView()
        {
            TrackConnectedRulesViewEvent("Navigate Back");
            base.CloseView();
        }

        public Dictionary<string, string> QuickActionList
        {
            get => _quickActionList;
            set => SetProperty(ref _quickActionList, value);
        }

        public QuickActionType? ArmedQuickAction
        {
            get => _armedQuickAction;
            set
            {
                // The field is stored before the notifications so that the label getter reads the
                // new value; a null choice is passed as an empty string, which UpdateVendorData
                // treats as removing the key.
                _armedQuickAction = value;
                RaisePropertyChanged(() => ArmedQuickAction);
                RaisePropertyChanged(() => ArmedQuickActionLabel);
                if (!ArmedQuickAction.HasValue)
                {
                    UpdateVendorData("armed", string.Empty);
                }
                else
                {
                    UpdateVendorData("armed", ArmedQuickAction.Value.ToString());
                }
            }
        }

        public QuickActionType? PartiallyArmedQuickAction
        {
            get => _partiallyArmedQuickAction;
            set
            {
                // Same steps as ArmedQuickAction, under the vendor key partialArmed.
                _partiallyArmedQuickAction = value;
                RaisePropertyChanged(() => PartiallyArmedQuickAction);
                RaisePropertyChanged(() => PartiallyArmedQuickActionLabel);

                if (!PartiallyArmedQuickAction.HasValue)
                {
                    UpdateVendorData("partialArmed", string.Empty);
                }
                else
                {
                    UpdateVendorData("partialArmed", PartiallyArmedQuickAction.Value.ToString());
                }
            }
        }

        public QuickActionType? DisarmedQuickAction
        {
            get => _disarmedQuickAction;
            set
            {
                // Same steps as ArmedQuickAction, under the vendor key disarmed.
                _disarmedQuickAction = value;
                RaisePropertyChanged(() => DisarmedQuickAction);
                RaisePropertyChanged(() => DisarmedQuickActionLabel);
                if (!DisarmedQuickAction.HasValue)
                {
                    UpdateVendorData("disarmed", string.Empty);
                }
                else
                {
                    UpdateVendorData("disarmed", DisarmedQuickAction.Value.ToString());
                }
            }
        }

        /// <summary>
        /// For a choice X, ToString on the nullable gives "X", the key added in the constructor, so
        /// the label is X's localized name; a null choice reads the none entry. Only modes present
        /// in SystemModesConfiguration have a key here.
        /// </summary>
        public string ArmedQuickActionLabel => QuickActionList[(ArmedQuickAction.HasValue ? ArmedQuickAction.ToString() : Resources.LocalStrings.LocalStrings.QuickActionNone)];

        public string PartiallyArmedQuickActionLabel => QuickActionList[(PartiallyArmedQuickAction.HasValue ? PartiallyArmedQuickAction.ToString() : Resources.LocalStrings.LocalStrings.QuickActionNone)];

        public string DisarmedQuickActionLabel => QuickActionList[(DisarmedQuickAction.HasValue ? DisarmedQuickAction.ToString() : Resources.LocalStrings.LocalStrings.QuickActionNone)];

        /// <summary>
        /// True only when partial-arm mode has been determined and the location has it.
        /// </summary>
        public bool ShowPartiallyArmedButton => LocationSettings.HasPartialArmModeBeenSet && LocationSettings.HasPartialArmMode;

        /// <summary>
        /// After the first message, bindings re-read the flag and the subscription is dropped, so
        /// later messages are not handled.
        /// </summary>
        void UpdatePartialArmMode(LocationPartialArmModeUpdateMessage obj)
        {
            RaisePropertyChanged(() => ShowPartiallyArmedButton);
            _messenger.Unsubscribe<LocationPartialArmModeUpdateMessage>(_updatePartialArmToken);
            _updatePartialArmToken = null;
        }

        /// <summary>
        /// Edits the current location's SmartConnections list, which holds single-key dictionaries,
        /// and then uploads the vendor data of every location.
        /// </summary>
        private async void UpdateVendorData(string key, string value)
        {
            if (LocationSettings.AllLocationsVendorData != null)
            {
                var getVendorData = LocationSettings.AllLocationsVendorData.FirstOrDefault(x => x.LocationId == LocationSettings.CurrentLocationID);
                if (getVendorData != null && getVendorData.Config != null)
                {
                    if (getVendorData.Config.SmartConnections != null)
                    {
                        var get = getVendorData.Config.SmartConnections;
                        var getContaining = get.FirstOrDefault(x => x.ContainsKey(key));
                        if (getContaining != null)
                        {
                            // An empty value removes that whole single-key dictionary; any other
                            // value overwrites it in place. For example, clearing armed in
                            // [{armed:A},{disarmed:B}] leaves [{disarmed:B}].
                            if (value == string.Empty)
                            {
                                get.Remove(getContaining);
                            }
                            else
                            {
                                getContaining[key] = value;
                            }
                        }
                        else
                        {
                            // With no entry for the key and an empty value, there is nothing to
                            // remove, so the list stays as it is.
                            if (value != string.Empty)
                            {
                                getContaining = new Dictionary<string, string>();
                                getContaining.Add(key, value);
                                get.Add(getContaining);
                            }
                        }
                        // The same list is assigned back to the location's config, and
                        // LocationSettings.SmartConnections is set to that same list.
                        LocationSettings.AllLocationsVendorData.FirstOrDefault(x => x.LocationId == LocationSettings.CurrentLocationID).Config.SmartConnections = get;
                        LocationSettings.SmartConnections = get;
                    }
                    else
                    {
                        // A missing list is created only when there is a value to store, and it
                        // starts with that single entry.
                        if (value != string.Empty)
                        {
                            var values = new List<Dictionary<string, string>>();
                            var newDict = new Dictionary<string, string>();
                            newDict.Add(key, value);
                            values.Add(newDict);
                            LocationSettings.AllLocationsVendorData.FirstOrDefault(x => x.LocationId == LocationSettings.CurrentLocationID).Config.SmartConnections = values;
                            LocationSettings.SmartConnections = values;
                        }
                    }
                }
            }
            // The upload is skipped only when no vendor data was loaded; it still runs when the
            // location was not found or nothing changed.
            if (LocationSettings.AllLocationsVendorData == null)
            {
                return;
            }
            // Sends the vendor data for all locations, not only the current one.
            var send = new UpdateSmartConnectionVendorDataRequest
            {
                UserId = CoreConfigSettings.UserId,
                AccessToken = CoreConfigSettings.AccessTokenInMemory,
                RefreshToken = LocalDataStore.GetCurrentRefreshToken(),
                Locations = LocationSettings.AllLocationsVendorData
            };
            var response = await _securityLinkFacade.UpdateSmartConnectionUserData(send);
            // The result is only logged, and the local edit is kept even when the upload fails.
            if (response.Status == ResponseStatus.Success)
            {
                Logger.Trace("Smart connection vendor data updated successfully");
            }
            else
            {
                Logger.Trace("Smart connection vendor data failed to update");
            }
        }

        void TrackConnectedRulesViewEvent(string eventName)
        {
            var extraParams = GetConnectedRulesViewEventParameters();
            AppAnalyticsService.TrackEvent(eventName, extraParams);
        }

        /// <summary>
        /// The view name here differs from the one the picker screen sends, which keeps the two
        /// screens' events apart.
        /// </summary>
        Dictionary<string, string> GetConnectedRulesViewEventParameters()
        {
            return new Dictionary<string, string>
            {
                { "View", "Connected Rules View" },
                { "Language", Resources.TrackingParams.Shared.Values.Language }
            };
        }
    }
}
