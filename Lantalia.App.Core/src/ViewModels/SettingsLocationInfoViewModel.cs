/*
 * Loads one location's details into bindable properties, lets the user edit them (country and
 * building type are picked in separate view models), then validates and saves them.
 * MakeCallForAddressInfo fills the properties from the settings facade. MakeCallToSaveAddressInfo
 * builds an update request from the current property values and sends it through the location
 * facade. The _savingData flag is shared state: the overridden timeout, internal-error and
 * unknown-error handlers read it to decide between save-time alerts and load-time handling.
 * HasError is set when a load fails and cleared by Init and FailAction.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Windows.Input;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Core.ViewModels;
using Lantalia.App.Core.Enums;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.Messages;
using static Lantalia.App.Core.Messages.ViewUpdateMessages;
using Lantalia.App.Core.Models;
using Lantalia.App.Core.Services;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Models.RequestResponses.App;
using Lantalia.DataServices.Facades.Models.RequestResponses.Shared;
using Jallavik.Localisation;
using Jallavik.Utilities;
using System.Linq;
using System.Threading.Tasks;

namespace Lantalia.App.Core.ViewModels
{
    /// <summary>
    /// Settings screen for a single location, identified by the inherited Id, with address fields
    /// inherited from the base view model.
    /// </summary>
    public class SettingsLocationInfoViewModel : SettingsAddressBaseViewModel
    {
        /// <summary>
        /// Supplies the owner flag for both the load request and IsLocationOwner, and receives the
        /// saved city and country display name after a successful update.
        /// </summary>
        public readonly ILocationSettings LocationSettings;

        readonly ILocationFacade _locationFacade;
        private readonly ISettingsFacade _settingsFacade;

        public SettingsLocationInfoViewModel(ILocationSettings locationSettings,
            ISettingsFacade settingsFacade, IRegexService regexService,
            IAnalyticsService analyticsService,
            ILocationFacade locationFacade) : base(regexService, analyticsService)
        {
            LocationSettings = locationSettings;

            _locationFacade = locationFacade;
            _settingsFacade = settingsFacade;
        }

        public bool IsLocationOwner => LocationSettings.IsLocationOwner;

        private readonly MvxSubscriptionToken _getToken;
        private readonly MvxSubscriptionToken _crudToken;

        /// <summary>
        /// False after a failed load and true after a failed save, so the error handlers below show
        /// the alert for whichever call failed most recently.
        /// </summary>
        private bool _savingData;

        private string _locationName;
        private string _zipcode;
        private TypeOfBuilding _locationType;
        private string _locationTypeName;
        private TimeZoneItemModel _currentLocationTimeZone;
        private List<TimeZoneItemModel> _timeZoneItems;
        /// <summary>
        /// Holds either the gateway MAC from the server or a localised placeholder when the server
        /// sends none.
        /// </summary>
        private string _gatewayMac;

        /// <summary>
        /// Clears HasError after the base initialisation so a previous failure does not carry into
        /// a new screen instance.
        /// </summary>
        public override void Init(Parameters parameters)
        {
            base.Init(parameters);

            HasError = false;
        }

        /// <summary>
        /// Sends the in-memory access token, the stored refresh token, the location Id and the
        /// owner flag, and on an Ok status copies every content field into the bindable properties.
        /// </summary>
        public override async Task MakeCallForAddressInfo()
        {
            var accountInfo = await _settingsFacade.GetLocationInformation(new LocationInfoRequest
            {
                AccessToken = CoreConfigSettings.AccessTokenInMemory,
                RefreshToken = LocalDataStore.GetCurrentRefreshToken(),
                LocationId = Id,
                IsOwned = LocationSettings.IsLocationOwner
            });

            if (accountInfo.Status == ResponseStatus.Ok)
            {
                LocationName = accountInfo.Content.LocationName;
                Address = accountInfo.Content.StreetAddress;
                City = accountInfo.Content.City;
                Country = accountInfo.Content.Country;
                // The server's post code feeds both Zipcode and the inherited PostCode, so the two
                // start out equal.
                Zipcode = accountInfo.Content.PostCode;
                PostCode = accountInfo.Content.PostCode;
                // A null or empty MAC is replaced by a localised text, so the field never binds to
                // a blank value.
                GatewayMac = !string.IsNullOrEmpty(accountInfo.Content.GatewayMac) ? accountInfo.Content.GatewayMac : @"LostCommunicationNotificationUnavailable".Local();
                LocationType = accountInfo.Content.LocationType;
                CurrentLocationTimeZone = accountInfo.Content.CurrentTimeZoneItem;
                TimeZoneItems = accountInfo.Content.TimeZoneItems;
                
                // Runs only after the content has been copied, so refreshed tokens are stored for
                // a response that was actually used.
                UpdateOAuthTokensIfRequired(accountInfo);

                PostApiCall();

                // finished displaying screen
                MvxMessenger.Publish(new DialogContentLoadedMessage(this));
            }
            else
            {
                // A failed load reads the first ErrorResponse entry for both the analytics event
                // and FailedAPICall. _savingData is cleared so the error handlers take their
                // load-time branches.
                HasError = true;
                MvxMessenger.Publish(new AnalyticsTrackEventMessage(this, @"API Request", @"Error:", accountInfo.ErrorResponse[0].Code.ToString()));
                _savingData = false;
                FailedAPICall(accountInfo.ErrorResponse[0].Code, accountInfo.Status);
            }
        }

        /// <summary>
        /// While saving, shows a plain OK alert and keeps the screen open. Otherwise it uses the
        /// TouchView popup type when IIsAndroidService can be resolved and OK when it cannot, then
        /// closes the touch view.
        /// </summary>
        protected override void TimeOutStatus()
        {
            if (_savingData)
            {
                Alert.ShowAlert(@"GenericServerErrorMessageTitle", @"GenericServiceTimeOutMessage", AlertPopupType.OK);
            }
            else
            {
                AlertPopupType type = Mvx.CanResolve<IIsAndroidService>() ? AlertPopupType.TouchView : AlertPopupType.OK;
                Alert.ShowAlert(@"GenericServerErrorMessageTitle", @"GenericServiceTimeOutMessage", type);
                CloseTouchView();
            }
        }

        /// <summary>
        /// A save failure only shows a save-error alert, while a load failure shows the
        /// status-specific warning and then closes the touch view, because there is no loaded data
        /// left to show.
        /// </summary>
        protected override void InternalErrorStatus(ResponseStatus status, string internalErrorTitle = @"GenericWarning",
            string internalErrorMsg = @"GenericServerErrorMessage")
        {
            if (_savingData)
            {
                Alert.ShowAlert(@"GenericErrorUpdating", @"AccountSettingsSaveError", AlertPopupType.OK);
            }
            else
            {
                APIRequestWarningWithPopup(status);
                CloseTouchView();
            }
        }

        /// <summary>
        /// While saving, only an alert is shown. For a load, the status is logged to analytics and
        /// a ServerErrorMessage is published instead of a local alert.
        /// </summary>
        protected override void UnknownErrorStatus(ResponseStatus status)
        {
            if (_savingData)
            {
                Alert.ShowAlert(@"GenericServerErrorMessageTitle", @"GenericServerErrorMessage", AlertPopupType.OK);
            }
            else
            {
                MvxMessenger.Publish(new AnalyticsTrackEventMessage(this, @"API Request", @"Error:", status.ToString()));
                MvxMessenger.Publish(new ServerErrorMessage(this));
            }
        }

        /// <summary>
        /// Acts only while HasError is set, and resets it afterwards, so a second call does
        /// nothing. The view model closes itself only when no IIsAndroidService is registered.
        /// </summary>
        private void FailAction(ResponseStatus status)
        {
            if (HasError)
            {
                APIRequestWarningWithPopup(status);

                if (!Mvx.CanResolve<IIsAndroidService>())
                    Close(this);

                HasError = false;
            }
        }

        /// <summary>
        /// The request is built from the current properties before validation, so
        /// ValidateLocationInfo checks exactly what would be sent. The time zone is read from
        /// CurrentLocationTimeZone.TimeZoneId, and daylight saving is always sent as enabled.
        /// </summary>
        public override async Task MakeCallToSaveAddressInfo()
        {
                var req = new UpdateLocationOnlyRequest
                {
                    UserId = CoreConfigSettings.UserId,
                    AccessToken = CoreConfigSettings.AccessTokenInMemory,
                    RefreshToken = LocalDataStore.GetCurrentRefreshToken(),
                    LocationId = Id,
                    Name = LocationName,
                    StreetAddress = Address,
                    City = City,
                    Postcode = PostCodeRequired ? PostCode.ToUpper() : string.Empty,
                    CountryId = Country.ToString(),
                    LocationType = LocationType.ToString(),
                    TimeZone = CurrentLocationTimeZone.TimeZoneId,
                    DaylightSavingTimeEnabled = true
                };

                if (ValidateLocationInfo(req))
                {
                    var response = await _locationFacade.UpdateLocationOnly(req);
                    if (response.Status == ResponseStatus.Ok)
                    {
                        MvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "LocationSettings", "SaveLocationInfo ", "Succesful"));

                        // Copies the saved city and the country's display text into
                        // LocationSettings, so other screens reading it see the new values.
                        LocationSettings.LocationCity = City;
                        LocationSettings.LocationCountry = Country.GetEnumDisplay();

                        UpdateOAuthTokensIfValid(response.IsReauthenticated, response.ReauthenticatedRefreshToken, response.ReauthenticatedAccessToken);

                        // The screen is closed before PostApiCall runs.
                        Close(this);
                        PostApiCall();
                    }
                    else
                    {
                        // Set before awaiting FailedAPICall so any error handler reached during
                        // that call shows the save-time alert.
                        _savingData = true;
                        await FailedAPICall(response.ErrorResponse[0].Code, response.Status, false);
                        MvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "LocationSettings", "SaveLocationInfo",
                                     "Failed with Error " + response.ErrorResponse[0].Code.ToString()));
                    }
                }
                else
                {
                    // When validation fails, the alert has already been shown and no request is
                    // sent. Only PostApiCall runs.
                    PostApiCall();
                }
        }

        #region Public Properties

        public string LocationName
        {
            get { return _locationName; }
            set
            {
                // Every assigned name is title-cased before it is stored and announced.
                _locationName = value.ToTitleCase();
                RaisePropertyChanged(() => LocationName);
            }
        }

        /// <summary>
        /// Rebuilt on each read. Each element from EnumHelper.GetEnumDisplay is cast to
        /// TypeOfBuilding to form the key, and also appended to the "LocationSettingsType" prefix
        /// to look up the localised label.
        /// </summary>
        public Dictionary<string, string> LocationTypeList
        {
            get
            {
                return EnumHelper.GetEnumDisplay(typeof (Lantalia.DataServices.Facades.Models.Enums.TypeOfBuilding))
                    .ToDictionary(x => ((Lantalia.DataServices.Facades.Models.Enums.TypeOfBuilding) x).ToString(),
                        x => (@"LocationSettingsType" + x).Local());
            }
        }

        public Dictionary<string, string> TimeZoneList
        {
            // Keyed by TimeZoneId and returns an empty dictionary while TimeZoneItems is null.
            // ToDictionary throws if two items share a TimeZoneId.
            get { return TimeZoneItems != null ? TimeZoneItems.ToDictionary(x => x.TimeZoneId, x => x.DisplayName) : new Dictionary<string, string>(); }
        }

        public string Zipcode
        {
            get { return _zipcode; }
            set
            {
                _zipcode = value; 
                RaisePropertyChanged(() => Zipcode);
            }
        }

        /// <summary>
        /// Setting the type also sets LocationTypeName to the enum member's name, which raises its
        /// own change notification before LocationType's does.
        /// </summary>
        public TypeOfBuilding LocationType
        {
            get { return _locationType; }
            set
            {
                _locationType = value;
                LocationTypeName = _locationType.ToString();
                RaisePropertyChanged(() => LocationType);
            }
        }

        public string LocationTypeName
        {
            get { return _locationTypeName; }
            set
            {
                _locationTypeName = value;
                RaisePropertyChanged(() => LocationTypeName);
            }
        }

        public TimeZoneItemModel CurrentLocationTimeZone
        {
            get { return _currentLocationTimeZone; }
            set
            {
                _currentLocationTimeZone = value;
                RaisePropertyChanged(() => CurrentLocationTimeZone);
            }
        }

        public List<TimeZoneItemModel> TimeZoneItems
        {
            get { return _timeZoneItems; }
            set
            {
                _timeZoneItems = value;
                RaisePropertyChanged(() => TimeZoneItems);
            }
        }

        public string GatewayMac
        {
            get { return _gatewayMac; }
            set
            {
                _gatewayMac = value;
                RaisePropertyChanged(() => GatewayMac);
            }
        }

        #endregion

        #region View Related Properties

        /// <summary>
        /// The header texts below are localised once, when the view model is constructed. Their
        /// setters let a view replace them and notify bindings.
        /// </summary>
        string _title = @"LocationSettingsInformationTitle".Local().ToUpper();
        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                RaisePropertyChanged(() => Title);
            }
        }

        private string _locationMainHeader = @"LocationSettingsMainHeader".Local();

        public string LocationMainHeader
        {
            get { return _locationMainHeader; }
            set
            {
                _locationMainHeader = value;
                RaisePropertyChanged(() => LocationMainHeader);
            }
        }

        private string _locationNameHeader = @"LocationInformationNameHeader".Local();

        public string LocationNameHeader
        {
            get { return _locationNameHeader; }
            set
            {
                _locationNameHeader = value;
                RaisePropertyChanged(() => LocationNameHeader);
            }
        }

        private string _locationAddressHeader = @"LocationInformationAddressHeader".Local();

        public string LocationAddressHeader
        {
            get { return _locationAddressHeader; }
            set
            {
                _locationAddressHeader = value;
                RaisePropertyChanged(() => LocationAddressHeader);
            }
        }

        private string _locationSelectGenericHeader = @"GenericStatus".Local();

        public string LocationSelectGenericHeader
        {
            get { return _locationSelectGenericHeader; }
            set
            {
                _locationSelectGenericHeader = value;
                RaisePropertyChanged(() => LocationSelectGenericHeader);
            }
        }

        private string _locationDetailsHeader = @"LocationInformationDetailsHeader".Local();

        public string LocationDetailsHeader
        {
            get { return _locationDetailsHeader; }
            set
            {
                _locationDetailsHeader = value;
                RaisePropertyChanged(() => LocationDetailsHeader);
            }
        }

        private string _locationTimeZoneHeader = @"LocationInformationTimeZoneHeader".Local();

        public string LocationTimeZoneHeader
        {
            get { return _locationTimeZoneHeader; }
            set
            {
                _locationTimeZoneHeader = value;
                RaisePropertyChanged(() => LocationTimeZoneHeader);
            }
        }

        private string _locationTypeHeader = @"LocationInformationTypeHeader".Local();

        public string LocationTypeHeader
        {
            get
            {
                return _locationTypeHeader;
            }
            set
            {
                _locationTypeHeader = value;
                RaisePropertyChanged(() => LocationTypeHeader);
            }
        }

        /// <summary>
        /// Label shown for the GatewayMac value.
        /// </summary>
        private string _locationMacCRCHeader = @"LocationInformationGatewayHeader".Local();

        public string LocationMacCRCHeader
        {
            get
            {
                return _locationMacCRCHeader;
            }
            set
            {
                _locationMacCRCHeader = value;
                RaisePropertyChanged(() => LocationMacCRCHeader);
            }
        }


        #endregion

        #region Commands

        /// <summary>
        /// Returns a new command on every read. When run, it opens the country picker with the
        /// current Country preselected.
        /// </summary>
        public ICommand LocationCountryCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    ShowViewModel<SettingsSelectLocationCountryViewModel>(new SettingsSelectLocationCountryViewModel.Parameters { CurrentCountryId = Country });
                    Mvx.Trace("LocationCountryCommand Fired", new object[0]);
                });
            }
        }

        /// <summary>
        /// Opens the building-type picker with the current LocationType passed in as the selection.
        /// </summary>
        public ICommand LocationTypeCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    ShowViewModel<SettingsSelectLocationTypeViewModel>(new SettingsSelectLocationTypeViewModel.Parameters { CurrentType = LocationType });
                });
            }
        }

        #endregion

        #region validation

        /// <summary>
        /// Collects one message per failed rule, each followed by a newline, and shows them
        /// together in a single alert. It returns true only when nothing was collected. Fields are
        /// compared with string.Empty, so a null field is not reported as missing.
        /// </summary>
        private bool ValidateLocationInfo(UpdateLocationOnlyRequest acc)
        {
            var msg = new System.Text.StringBuilder();

            if (acc.Name == string.Empty)
            {
                msg.Append(@"LocationInformationNameRequired".Local() + "\n");
            }

            if (acc.StreetAddress == string.Empty)
            {
                // The wording for a missing street address comes from GetAddressTypeValidation
                // rather than a fixed resource key.
                msg.Append(GetAddressTypeValidation());
            }

            if (acc.City == string.Empty)
            {
                msg.Append(@"AddressDetailsCityRequired".Local() + "\n");
            }

            // An empty post code is an error only when PostCodeRequired is true. When it is false,
            // the request already carries an empty post code and passes this rule.
            if (acc.Postcode == string.Empty && PostCodeRequired)
            {
                msg.Append(@"AddressDetailsZipcodeRequired".Local() + "\n");
            }

            if (acc.CountryId.ToString() == string.Empty)
            {
                msg.Append(@"AddressDetailsCountryRequired".Local() + "\n");
            }

            // The format check is skipped for an empty post code and for a single ".". For
            // example, with PostCodeRequired true, an empty post code adds only the "required"
            // message, and "." adds no message at all.
            if (acc.Postcode != string.Empty && acc.Postcode != "." && PostCodeRequired)
            {
                msg.Append(ValidatePostCode(acc.Postcode, acc.CountryId.ToString()));
            }

            if (msg.Length > 0)
            {
                // The alert service is resolved from the container at this point rather than
                // through the inherited Alert used by the error handlers.
                Mvx.Resolve<IAlert>().ShowAlert(@"GenericWarning", msg.ToString(), AlertPopupType.OK);
                return false;
            }

            return true;
        }

        #endregion
    }
}
