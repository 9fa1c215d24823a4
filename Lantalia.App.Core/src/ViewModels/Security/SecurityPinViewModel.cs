/*
 * Runs the PIN step that follows a security login for the current location. Assigning
 * ParentViewModel runs Init, which reads the stored credentials and chooses between creating and
 * entering a PIN, or asks the parent to reauthenticate. When Pin reaches AppConstants.PinLength,
 * EnterPin runs after a short delay. In create mode it moves on to confirmation; the confirmed PIN
 * is saved by SetupPin, and an entered PIN is checked by ValidatePin, which refreshes the session
 * from the stored credentials. Wrong PINs are counted in memory within a two-minute window whose
 * start time is kept in Settings. All navigation goes through ParentViewModel, which must be set
 * before any PIN is typed.
 */
using MvvmCross.Core.ViewModels;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Resources.LocalStrings;
using Lantalia.App.Core.Services;
using Lantalia.DataServices.Facades.Interfaces;
using Honeywell.DataServices.Common.Facades.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Lantalia.App.Core.Enums;
using Honeywell.AppAnalyticsService;
using Alert = Lantalia.App.Core.Services.Alert;
using MvvmCross.Plugins.Messenger;
using Lantalia.App.Config;

namespace Lantalia.App.Core.ViewModels.Security
{
    public class SecurityPinViewModel : BaseAuthenticationViewModel
    {       
        private readonly ISecurityAuthorisationFacade _securityAuthorisationFacade;
        private readonly ISecurityAccountFacade _securityAccountFacade;

        /// <summary>
        /// Read from the stored credentials in Init and used with the location id as the Settings
        /// key for the last wrong-PIN timestamp.
        /// </summary>
        private string _userId;
        /// <summary>
        /// Counts wrong PINs within the current window. It lives only in this instance, while the
        /// timestamp is persisted, so a new instance starts from zero even when a recent timestamp
        /// exists.
        /// </summary>
        private int _incorrectPinCount;

        public SecurityPinViewModel(IBaseIoCContainer baseIoCContainer, ISecurityAuthorisationFacade securityAuthorisationFacade, ISecurityAccountFacade securityAccountFacade) : base(baseIoCContainer)
        {
            _securityAuthorisationFacade = securityAuthorisationFacade;
            _securityAccountFacade = securityAccountFacade;
        }
               
        /// <summary>
        /// Chooses the mode. No stored credentials, or credentials without securityuserid, gives
        /// create mode. A user id with an empty securitypin also gives create mode, and a non-empty
        /// one gives enter mode with the forgot-PIN text. A user id without any securitypin key
        /// asks the parent to reauthenticate.
        /// </summary>
        public void Init()
        {
            if (LocalDataStore.HasUserSecurityCredentials(LocationSettings.CurrentLocationID))
            {
                var userCredentials = LocalDataStore.GetStoredLocationSecurityCredentials(LocationSettings.CurrentLocationID);

                if (userCredentials != null && userCredentials.ContainsKey("securityuserid"))
                {
                    _userId = userCredentials["securityuserid"];

                    if (userCredentials.ContainsKey("securitypin"))
                    {
                        if (string.IsNullOrEmpty(userCredentials["securitypin"]))
                        {
                            PinStatus = PinViewStatus.CreatePin;

                            TitleText = LocalStrings.SecurityPinCreateTitle.ToUpper();
                            InstructionText = string.Format(LocalStrings.SecurityPinCreateInstruction, AppConstants.PinLength);
                        }
                        else
                        {
                            PinStatus = PinViewStatus.EnterPin;

                            TitleText = LocalStrings.SecurityPinEnterTitle.ToUpper();
                            InstructionText = string.Format(LocalStrings.SecurityPinEnterInstruction, AppConstants.PinLength);
                            ForgotPinText = LocalStrings.SecurityLoginForgotPinText;
                        }
                    }
                    else
                    {
                        // Works because the ParentViewModel setter stores the parent before
                        // calling Init.
                        ParentViewModel.ReauthenticationRequred();
                    }
                }
                else
                {
                    PinStatus = PinViewStatus.CreatePin;

                    TitleText = LocalStrings.SecurityPinCreateTitle.ToUpper();
                    InstructionText = string.Format(LocalStrings.SecurityPinCreateInstruction, AppConstants.PinLength);
                }
            }
            else
            {
                PinStatus = PinViewStatus.CreatePin;

                TitleText = LocalStrings.SecurityPinCreateTitle.ToUpper();
                InstructionText = string.Format(LocalStrings.SecurityPinCreateInstruction, AppConstants.PinLength);                
            }


            // Demo mode only adds a trace line; the chosen mode is not affected.
            if (DemoDetector.IsDemoActive())
                Logger.Trace("Security system in demo mode");
        }

        private SecurityViewModel _parentViewModel;
        public SecurityViewModel ParentViewModel
        {
            get { return _parentViewModel; }
            // The order matters: the field is assigned before Init runs, because Init may call
            // back into the parent. Each assignment reruns Init and resets the mode and texts.
            set
            {
                _parentViewModel = value;
                RaisePropertyChanged(() => ParentViewModel);
                Init();
            }
        }

        private string _titleText;
        public string TitleText
        {
            get => _titleText;
            set => SetProperty(ref _titleText, value);
        }

        private string _instructionText;
        public string InstructionText
        {
            get => _instructionText;
            set => SetProperty(ref _instructionText, value);
        }

        private string _forgotPinText;
        public string ForgotPinText
        {
            get => _forgotPinText;
            set => SetProperty(ref _forgotPinText, value);
        }
        
        private bool _isActive;
        public bool IsActive
        {
            get { return _isActive; }
            set
            {
                if (_isActive != value)
                {
                    _isActive = value;

                    RaisePropertyChanged(() => IsActive);
                }
            }
        }
                
        private PinViewStatus _pinStatus;
        public PinViewStatus PinStatus
        {
            get { return _pinStatus; }
            // Always raises a notification and also raises IsEnteringPin, which is derived from
            // this value.
            set
            {
                _pinStatus = value;

                RaisePropertyChanged(() => PinStatus);
                RaisePropertyChanged(() => IsEnteringPin);
            }
        }
        
        public bool IsEnteringPin => PinStatus == PinViewStatus.EnterPin;

        private string _pin;        
        public string Pin
        {
            get { return _pin; }
            // Always notifies. Only a value of exactly PinLength characters triggers submission,
            // so clearing Pin to an empty string does not retrigger it.
            set
            {
                _pin = value;

                RaisePropertyChanged(() => Pin);

                if (Pin.Length == AppConstants.PinLength)
                {
                    // EnterPin runs on a continuation 250 ms later rather than inside the setter,
                    // and the returned task is not awaited here.
                    Task.Delay(250).ContinueWith(async (task) => {
                        await EnterPin();
                    });
                }
            }
        }

        private string _confirmPin;
        public string ConfirmPin
        {
            get { return _confirmPin; }
            set { SetProperty(ref _confirmPin, value); }
        }

        /// <summary>
        /// A small state machine. Enter validates, create moves to confirm, and confirm saves the
        /// PIN through SetupPin.
        /// </summary>
        public async Task EnterPin()
        {
            switch(PinStatus)
            {
                case PinViewStatus.EnterPin:
                    ValidatePin();
                    break;
                case PinViewStatus.CreatePin:

                    PinStatus = PinViewStatus.ConfirmPin;

                    TitleText = LocalStrings.SecurityPinConfirmTitle.ToUpper();
                    InstructionText = string.Format(LocalStrings.SecurityPinConfirmInstruction, AppConstants.PinLength);

                    // Keeps the first entry in ConfirmPin and clears Pin, so the same input field
                    // collects the second entry.
                    ConfirmPin = Pin;
                    Pin = string.Empty;
                    break;
                case PinViewStatus.ConfirmPin:
                    await SetupPin();
                    break;
            }
        }

        /// <summary>
        /// Started without being awaited from EnterPin, so the caller continues before the refresh
        /// and alerts finish.
        /// </summary>
        public async void ValidatePin()
        {
            if (LocalDataStore.HasUserSecurityCredentials(LocationSettings.CurrentLocationID))
            {
                var userCredentials = LocalDataStore.GetStoredLocationSecurityCredentials(LocationSettings.CurrentLocationID);

                if (userCredentials != null && userCredentials.ContainsKey("securityuserid"))
                {
                    // Compares the entered PIN with the stored securitypin as an exact ordinal
                    // match.
                    if (string.Equals(Pin, userCredentials["securitypin"]))
                    {
                        // Shows the loading view before the network refresh. The error paths below
                        // either show the PIN view again or reauthenticate.
                        ParentViewModel.ShowLoadingView();

                        if (userCredentials != null && userCredentials["securityusername"] != null)
                        {
                            var username = userCredentials["securityusername"];
                            var password = userCredentials["securitypassword"];
                            var languageId = userCredentials["securitylanguageId"];
                            var park = userCredentials["securitypark"];
                            var accessToken = userCredentials["securityaccesstoken"];

                            // Refreshes the session with the stored username, password, language,
                            // park and access token rather than asking for them again.
                            var result = await BackgroundAuthenticationService.BackgroundRefreshSecuritySession(username, password, languageId, park, accessToken);

                            if (result.Status == ResponseStatus.Completed)
                            {
                                Pin = string.Empty;

                                ShowSecuritySystem();

                                // A successful PIN resets the counter and stores an empty
                                // timestamp, which the wrong-PIN branch reads as having no recent
                                // failures.
                                _incorrectPinCount = 0;
                                Settings.AddPinIncorrectDateTime(_userId, LocationSettings.CurrentLocationID, string.Empty);
                            }

                            if (result.Status == ResponseStatus.Error)
                            {
                                Pin = string.Empty;

                                // PasswordHasBeenChanged sends the user back to full login after
                                // an alert. Any other first error returns to the PIN view and goes
                                // to the shared handler.
                                if (result.ErrorResponse[0].Code == ErrorCode.PasswordHasBeenChanged)
                                {
                                    
                                    await AlertService.ShowAsync(
                                        LocalStrings.SecurityPasswordChangedTitleText, 
                                        LocalStrings.SecurityPasswordChangedMessageText, 
                                        LocalStrings.GenericOK);

                                    ParentViewModel.ReauthenticationRequred();
                                }
                                else
                                {
                                    ParentViewModel.ShowView(SecurityViewStatus.PinView);

                                    await HandleSecurityLoginError(result.ErrorResponse[0].Code);
                                }
                            }
                        }
                        else
                        {
                            Pin = string.Empty;
                            await AlertService.ShowAsync(LocalStrings.LoginErrorMessageTitle, LocalStrings.LoginFailedErrorMessageTitle, LocalStrings.GenericOK);
                        }
                    }
                    else
                    {
                        // The window runs from the stored timestamp, which is rewritten only when
                        // it is empty or expired. For example, a first wrong PIN at 10:00 stores
                        // 10:00 with count 1, one at 10:01 gives count 2, and one at 10:01:30
                        // gives count 3, which forces reauthentication and a reset. A wrong PIN at
                        // 10:03 instead starts a new window with count 1.
                        Pin = string.Empty;

                        if (string.IsNullOrEmpty(Settings.GetPinIncorrectDateTime(_userId, LocationSettings.CurrentLocationID)))
                        {
                            _incorrectPinCount = 0;
                            // Written in the "G" format and read back by Convert.ToDateTime, both
                            // using the current culture.
                            Settings.AddPinIncorrectDateTime(_userId, LocationSettings.CurrentLocationID, DateTime.Now.ToString("G"));
                            // Zeroing and then incrementing leaves the count at 1 for the first
                            // failure of a window.
                            _incorrectPinCount++;
                            await AlertService.ShowAsync(LocalStrings.SecurityIncorrectPinCodeTitle, LocalStrings.SecurityIncorrectPinCodeMessage, LocalStrings.GenericOK);
                        }
                        else
                        {
                            var lastIncorrectPin = Convert.ToDateTime(Settings.GetPinIncorrectDateTime(_userId, LocationSettings.CurrentLocationID)).AddMinutes(2);
                            // True while less than two minutes have passed since the window's
                            // first failure.
                            if (DateTime.Compare(DateTime.Now, lastIncorrectPin) < 0)
                            {

                                _incorrectPinCount++;
                                if (_incorrectPinCount < 3)
                                {
                                    await AlertService.ShowAsync(LocalStrings.SecurityIncorrectPinCodeTitle, LocalStrings.SecurityIncorrectPinCodeMessage, LocalStrings.GenericOK);
                                }
                                else
                                {
                                    await AlertService.ShowAsync(LocalStrings.SecurityIncorrectPinCodeTitle, LocalStrings.SecurityTooManyAttemptsErrorMessage, LocalStrings.GenericOK);
                                    ParentViewModel.ReauthenticationRequred();

                                    _incorrectPinCount = 0;
                                    Settings.AddPinIncorrectDateTime(_userId, LocationSettings.CurrentLocationID, string.Empty);
                                }
                            }
                            else
                            {
                                _incorrectPinCount = 0;
                                Settings.AddPinIncorrectDateTime(_userId, LocationSettings.CurrentLocationID, DateTime.Now.ToString("G"));
                                _incorrectPinCount++;
                                await AlertService.ShowAsync(LocalStrings.SecurityIncorrectPinCodeTitle, LocalStrings.SecurityIncorrectPinCodeMessage, LocalStrings.GenericOK);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A match with a stored user id saves the PIN and opens the dashboard. A match without a
        /// user id, or with no credentials at all, forces reauthentication. A mismatch returns to
        /// create mode so both entries are typed again.
        /// </summary>
        public async Task SetupPin()
        {
            if(string.Equals(Pin, ConfirmPin))
            {
                var currentCredentials = LocalDataStore.GetStoredLocationSecurityCredentials(LocationSettings.CurrentLocationID);

                string securityuserid = string.Empty;
                if (currentCredentials.ContainsKey("securityuserid"))
                {
                    securityuserid = currentCredentials["securityuserid"];
                }

                // Requires stored credentials and a non-empty user id before the PIN is written.
                if(currentCredentials.Count > 0 && !string.IsNullOrEmpty(securityuserid))
                {
                    LocalDataStore.UpdateSecurityPin(LocationSettings.CurrentLocationID, Pin);

                    Pin = string.Empty;
                    ConfirmPin = string.Empty;

                    ShowSecuritySystem();
                }
                else
                {
                    Pin = string.Empty;
                    ConfirmPin = string.Empty;

                    ParentViewModel.ReauthenticationRequred();
                }
            }
            else
            {
                Pin = string.Empty;
                ConfirmPin = string.Empty;
                PinStatus = PinViewStatus.CreatePin;

                TitleText = LocalStrings.SecurityPinCreateTitle.ToUpper();
                InstructionText = string.Format(LocalStrings.SecurityPinCreateInstruction, AppConstants.PinLength);

                await AlertService.ShowAsync(LocalStrings.SecurityPinMatchErorrTitle, LocalStrings.SecurityPinMatchErorrMessage, LocalStrings.GenericOK);
            }
        }

        public MvxCommand ForgotPinCommand
        {
            // The analytics event is sent each time this property is read, before the command
            // runs. Confirming the dialog asks the parent to return to full login.
            get
            {
                TrackSecurityPinViewEvent("Open Forgot Password");
                return new MvxCommand(() => {
                    Alert.ShowOkCancel(
                        LocalStrings.SecurityLoginForgotPinPopUpTitle,
                        LocalStrings.SecurityLoginForgotPinPopUpDescription,
                        () => {
                            ParentViewModel.ReauthenticationRequred();
                        }
                    );
                });
            }           
        }

        private void ShowSecuritySystem()
        {
            // All successful PIN paths end here, on the parent's dashboard view.
            ParentViewModel.ShowView(SecurityViewStatus.Dashboard);            
        }

        /// <summary>
        /// In demo mode it stores fixed demo credentials for the current location, overwriting what
        /// was stored there.
        /// </summary>
        private void SetupDemoData()
        {
            if (DemoDetector.IsDemoActive())
            {
                LocalDataStore.StoreUserSecurityCredentials(LocationSettings.CurrentLocationID, "5",
                    "demouser", "demo.user@demo.example", "<demo-password>", "0", "2", "23000B02000010010SJE",
                    "<demo-access-token>", "5555", "");
            }
        }

        /// <summary>
        /// Extra parameters overwrite base keys with the same name.
        /// </summary>
        private void TrackSecurityPinViewEvent(string eventName, Dictionary<string, string> extraParameters = null)
        {
            var events = GetSecurityPinViewEventParameters();
            if (extraParameters != null)
            {
                foreach (KeyValuePair<string, string> entry in extraParameters)
                {
                    events[entry.Key] = entry.Value;
                }
            }

            AppAnalyticsService.TrackEvent(eventName, events);
        }

        /// <summary>
        /// A new dictionary is built per event, so merged extras do not carry over.
        /// </summary>
        private Dictionary<string, string> GetSecurityPinViewEventParameters()
        {
            return new Dictionary<string, string>
            {
                { "View", "SecurityPin" },
                { "Language", Resources.TrackingParams.Shared.Values.Language }
            };
        }
    }    
}
