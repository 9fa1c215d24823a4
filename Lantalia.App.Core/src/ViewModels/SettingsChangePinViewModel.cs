/*
 * Lets the user change the security PIN stored for the current location. The view binds the three
 * PIN fields, and ValidateAndUpdatePin checks that both PINs are four digits, that the new PIN
 * matches its confirmation, and that the old PIN equals the stored credential before writing the
 * new PIN to the local data store. Each failed check shows a warning alert through ShowError and
 * stops, and missing credentials also close the view. Saving and backing out each log an analytics
 * event tagged with this view's name and the current language.
 */
using MvvmCross.Core.ViewModels;
using System.Collections.Generic;
using System.Threading.Tasks;
using Lantalia.App.Core.Services;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Models.RequestResponses.App;
using Honeywell.DataServices.Common.Facades.Models;
using Jallavik.Plugins.Hud;
using Jallavik.Plugin.Alert.Abstractions;
using Jallavik.Plugin.Logger.Abstractions;
using MvvmCross.Platform;
using Xamarin.Essentials;
using LocalStrings = Lantalia.App.Core.Resources.LocalStrings;
using TrackingParams = Lantalia.App.Core.Resources.TrackingParams;

namespace Lantalia.App.Core.ViewModels
{
    public class SettingsChangePinViewModel : SettingsViewModelBase
    {
        #region Fields

        /// <summary>
        /// Exact number of digits a PIN must have; also passed into the format error message so it
        /// can name the required length.
        /// </summary>
        private const int PinLength = 4;

        private readonly IAccountFacade _accountFacade;
        private int _userId;
        private string _pinOld;
        private string _pinNew;
        private string _pinNewConfirm;

        #endregion

        #region Constructors

        public SettingsChangePinViewModel
        (
            IBaseIoCContainer baseIoCContainer,
            IAccountFacade accountFacade,
            IRequestIdService requestIdService
        ) : base(baseIoCContainer, requestIdService)
        {
            _accountFacade = accountFacade;
            Title = LocalStrings.LocalStrings.AccountSettingsPinMainHeader.ToUpper();
            SectionHeader = LocalStrings.LocalStrings.AccountChangePinHeader;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Exposes the numeric user id as text; the setter uses int.Parse, so a value that is not a
        /// whole number within int range throws instead of being stored.
        /// </summary>
        public string UserId
        {
            get { return _userId.ToString(); }
            set { _userId = int.Parse(value); }
        }

        /// <summary>
        /// Runs the checks in a fixed order and stops at the first failure: PIN format, then
        /// new/confirm match, then stored credentials, then the old PIN. Example: old 1234 and new
        /// 567 fails on format; old 1234, new 5678 and confirm 5679 fails on the match.
        /// </summary>
        public async Task ValidateAndUpdatePin()
        {
            // Logged before validation, so failed attempts are tracked too.
            TrackChangePinViewEvent("Save Changes");

            if (!IsPinValidFormat(PinNew) || !IsPinValidFormat(PinOld))
            {
                await ShowError(LocalStrings.LocalStrings.SecurityPinFormatErrorMessage, false, PinLength.ToString());
                return;
            }

            if (PinNew != PinNewConfirm)
            {
                await ShowError(LocalStrings.LocalStrings.SecurityPinMatchErorrMessage, false);
                return;
            }

            // Credentials are stored per location and looked up by the current location id.
            var securityCredentials = LocalDataStore.GetStoredLocationSecurityCredentials(LocationSettings.CurrentLocationID);

            if (securityCredentials != null)
            {
                // The stored user id must parse as an int, because UserId's setter uses int.Parse.
                UserId = securityCredentials["securityuserid"];

                // A two-string string.Equals compares ordinally and case-sensitively. A null
                // PinOld cannot reach this point, because the format check already rejected it.
                if(string.Equals(PinOld, securityCredentials["securitypin"]))
                {
                    // UpdatePin dismisses this HUD with a success state.
                    Hud.Show(LocalStrings.LocalStrings.GenericSavingMessage);
                    UpdatePin();
                }
                else
                {
                    await ShowError(LocalStrings.LocalStrings.SecurityPinIncorrectMessage, false);
                }
            }
            else
            {
                // Passing true closes the view after the alert, because nothing can be changed
                // without credentials.
                await ShowError(LocalStrings.LocalStrings.SecurityUserNotFoundMessage, true);
            }
        }

        #endregion

        #region API Facade Calls

        /// <summary>
        /// Called only after every check passes. It writes the new PIN for the current location,
        /// dismisses the saving HUD and closes the view.
        /// </summary>
        private void UpdatePin()
        {
            LocalDataStore.UpdateSecurityPin(LocationSettings.CurrentLocationID, PinNew);
            Hud.Dismiss(LocalStrings.LocalStrings.GenericSuccess, DismissType.Success);
            NavigationService.Close(this);
        }

        #endregion

        #region UI Error handling

        /// <summary>
        /// Fills the message with errorArg, which string.Format renders as empty when null. It
        /// waits for the user to dismiss the alert before closing the view, and closes it only when
        /// asked.
        /// </summary>
        async Task ShowError(string errorMessage, bool shouldClose, string errorArg = null)
        {
            var message = string.Format(errorMessage, errorArg);
            await AlertService.ShowAsync(LocalStrings.LocalStrings.GenericWarning, message, LocalStrings.LocalStrings.GenericOK);

            if (shouldClose)
            {
                NavigationService.Close(this);
            }
        }

        #endregion

        #region Form Validation Helper Methods

        private bool IsPinValidFormat(string pin)
        {
            pin = pin ?? string.Empty; //if null, we want to consider it an invalid format not a crash

            // Example: "0123" passes; "12a4" fails the digit check; "12345" and an empty string
            // fail the length check.
            if (IsDigitsOnly(pin) && pin.Length == PinLength)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Accepts only the ASCII characters '0' to '9', unlike char.IsDigit. An empty string
        /// returns true, so the caller must check the length separately.
        /// </summary>
        private bool IsDigitsOnly(string str)
        {
            foreach (char c in str)
            {
                if (c < '0' || c > '9')
                    return false;
            }

            return true;
        }

        #endregion

        #region Properties

        /// <summary>
        /// SetProperty raises change notification only when the value differs, which keeps the
        /// bound entry field in sync.
        /// </summary>
        public string PinOld
        {
            get { return _pinOld; }
            set { SetProperty(ref _pinOld, value); }
        }

        public string PinNew
        {
            get { return _pinNew; }
            set { SetProperty(ref _pinNew, value); }
        }

        public string PinNewConfirm
        {
            get { return _pinNewConfirm; }
            set { SetProperty(ref _pinNewConfirm, value); }
        }

        #endregion

        #region Labels

        public string PinOldLabel => LocalStrings.LocalStrings.AccountPinOld;

        public string PinNewLabel => LocalStrings.LocalStrings.AccountPinNew;

        public string PinNewConfirmLabel => LocalStrings.LocalStrings.AccountPinNewConfirm;

        #endregion

        #region Methods

        /// <summary>
        /// Logs the back navigation, then leaves the actual close to the base class.
        /// </summary>
        public void CloseView()
        {
            TrackChangePinViewEvent("Navigate Back");
            base.CloseView();
        }

        private void TrackChangePinViewEvent(string eventName)
        {
            var parameters = GetChangePinViewEventParameters();
            AppAnalyticsService.TrackEvent(eventName, parameters);
        }

        /// <summary>
        /// Builds a fresh dictionary on each call, so the language value reflects the setting at
        /// the time of tracking.
        /// </summary>
        private Dictionary<string, string> GetChangePinViewEventParameters()
        {
            return new Dictionary<string, string>
            {
                { "View", "Change Pin View" },
                { "Language", TrackingParams.Shared.Values.Language },
            };
        }

        #endregion
    }

}
