/*
 * Drives the login screen. It sets fonts and installs touch listeners across the layout so a tap
 * outside an input hides the keyboard. Enter on the password field runs the view model's
 * ValidateUser command, and leaving the username field restyles it by email validity.
 * Login-outcome messages are subscribed in OnResume and released in OnPause, and each shows a
 * localized alert. The EULA reply subscription is the exception: it lasts until OnDestroy. The
 * validity flag survives recreation through the instance-state bundle, and back moves the task to
 * the background.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.IoC;
using Jallavik.Plugin.Alert.Abstractions;
using Jallavik.Utilities;
using System;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Services;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Droid.Services;
using Java.Lang;
using Jallavik.Plugins.KeepAwake;
using Lantalia.App.Core.Resources.LocalStrings;
using MvvmCross.Plugins.Messenger;
using NetworkConnection.Droid;
using NetworkConnection.Interfaces;
using IAlert = Jallavik.Plugin.Alert.Abstractions.IAlert;

namespace Lantalia.App.Droid.Views
{
    /// <summary>
    /// Portrait only; the pan soft-input mode is set in OnCreate rather than here.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]    
    public class LoginView : MvxActivity, View.IOnKeyListener, View.IOnTouchListener, ISubscribe
    {
        /// <summary>
        /// Created in OnCreate, fed only by touches on the logo, and disposed in OnDestroy.
        /// </summary>
        private GestureDetector _gestureDetector;
        private IMvxMessenger _messenger;
        private IFontService _fontService;
        private TextView _invalidEmailMessage;
        private EditText _usernameEditText;
        private ImageView _honeywellLogo;

        /// <summary>
        /// Set on every SubscribeMessages call from OnResume and released in OnPause.
        /// </summary>
        private MvxSubscriptionToken _failedLoginToken;
        private MvxSubscriptionToken _noDetailsToken;
        private MvxSubscriptionToken _serverErrorToken;
        private MvxSubscriptionToken _tooManyLoginAttemptsToken;
        private MvxSubscriptionToken _timeOutLoginToken;
        private MvxSubscriptionToken _demoModeResetToken;
        private MvxSubscriptionToken _notActivatedToken;
        private MvxSubscriptionToken _eulaResponseToken;

        /// <summary>
        /// Backing field; assigning through IsUsernameEditTextValid also restyles the username
        /// field.
        /// </summary>
        private bool _isUsernameEditTextValid;
        
        /// <summary>
        /// Typed accessor over the base property; the `as` cast yields null if the view model is of
        /// another type.
        /// </summary>
        public LoginViewModel ViewModel
        {
            get { return base.ViewModel as LoginViewModel; }
            set { base.ViewModel = value; }
        }
        
        /// <summary>
        /// Masks ScreenLayout down to its size bucket; only large or xlarge count as a tablet, so a
        /// normal-size phone returns false.
        /// </summary>
        public bool IsTablet(Android.Content.Context context)
        {
            var xlarge = ((context.Resources.Configuration.ScreenLayout & Android.Content.Res.ScreenLayout.SizeMask) == Android.Content.Res.ScreenLayout.SizeXlarge);
            var large = ((context.Resources.Configuration.ScreenLayout & Android.Content.Res.ScreenLayout.SizeMask) == Android.Content.Res.ScreenLayout.SizeLarge);
            return (xlarge || large);

        }

        /// <summary>
        /// Runs on each resume, pairing with UnSubscribeMessages in OnPause; the messenger is
        /// resolved again each time.
        /// </summary>
        public void SubscribeMessages()
        {
            _messenger = Mvx.Resolve<IMvxMessenger>();
            // On a demo-mode reset, every creatable type in NetworkConnectionDroid's assembly
            // whose name starts with "NetworkConnection" is registered again as a lazy singleton
            // for its interfaces.
            _demoModeResetToken = _messenger.SubscribeOnMainThread<DemoModeMessagePlatformNetworkReset>((DemoModeMessagePlatformNetworkReset obj) =>
            {
                // Register network connectivity
                typeof(NetworkConnectionDroid).Assembly.CreatableTypes()
                    .StartingWith("NetworkConnection")
                    .AsInterfaces()
                    .RegisterAsLazySingleton();
            });
            _noDetailsToken = _messenger.SubscribeOnMainThread<EnterLoginDetailsMessage>(EnterLoginDetails);
            _failedLoginToken = _messenger.SubscribeOnMainThread<AccessFailedMessage>(LoginFailed);
            _serverErrorToken = _messenger.SubscribeOnMainThread<ServerErrorMessage>(ServerError);
            _tooManyLoginAttemptsToken = _messenger.SubscribeOnMainThread<LoginTooManyAttemptsMessage>(LoginTooManyAttempts);
            _timeOutLoginToken = _messenger.SubscribeOnMainThread<TimedOutMessage>(LoginTimeOut);            
            _notActivatedToken = _messenger.SubscribeOnMainThread<AccountNotActivatedMessage>(NotActivated);
            // The licence reply comes while this screen is paused under the licence screen, so
            // this one subscription stays until the view is destroyed.
            _eulaResponseToken = _eulaResponseToken ?? _messenger.SubscribeOnMainThread<AcceptedEulaMessage>(EulaResponse);
        }

        /// <summary>
        /// Only the demo token is null-checked and disposed (the EULA one in OnDestroy); the other
        /// tokens are assumed to be set by a prior SubscribeMessages call.
        /// </summary>
        public void UnSubscribeMessages()
        {
            if (_demoModeResetToken != null)
            {
                _messenger.Unsubscribe<DemoModeMessagePlatformNetworkReset>(_demoModeResetToken);
                _demoModeResetToken.Dispose();
                _demoModeResetToken = null;
            }

            _messenger.Unsubscribe<EnterLoginDetailsMessage>(_noDetailsToken);
            _messenger.Unsubscribe<AccessFailedMessage>(_failedLoginToken);
            _messenger.Unsubscribe<ServerErrorMessage>(_serverErrorToken);
            _messenger.Unsubscribe<LoginTooManyAttemptsMessage>(_tooManyLoginAttemptsToken);
            _messenger.Unsubscribe<TimedOutMessage>(_timeOutLoginToken);
            _messenger.Unsubscribe<AccountNotActivatedMessage>(_notActivatedToken);
        }

        /// <summary>
        /// Only defers to the base; keys are handled in OnKey.
        /// </summary>
        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            return base.OnKeyDown(keyCode, e);
        }

        /// <summary>
        /// Only a refusal is acted on, clearing IsLoggingIn; an acceptance leaves this view
        /// unchanged.
        /// </summary>
        public void EulaResponse(AcceptedEulaMessage obj)
        {
            if (!obj.Accepted)
            {
                ViewModel.IsLoggingIn = false;
            }
        }

        /// <summary>
        /// Clears username focus first; if that field held focus, the FocusChange handler runs
        /// validation. The keyboard is then hidden using the window token of whatever view still
        /// has focus.
        /// </summary>
        public void HideSoftKeyboard()
        {
            _usernameEditText.ClearFocus();
            if (CurrentFocus != null)
            {
                InputMethodManager inputMethodManager = (InputMethodManager)GetSystemService(Context.InputMethodService);
                inputMethodManager.HideSoftInputFromWindow(CurrentFocus.WindowToken, HideSoftInputFlags.None);
            }
        }

        /// <summary>
        /// Walks the view tree recursively and registers this activity as touch listener on every
        /// non-EditText view, containers included. EditTexts are skipped and keep their own touch
        /// behaviour.
        /// </summary>
        public void SetUpCallbacksToHideKeyboard(View view)
        {
            if (!(view is EditText))
            {
                view.SetOnTouchListener(this);
            }

            if (view is ViewGroup)
            {
                for (int index = 0; index < ((ViewGroup)view).ChildCount; index++)
                {
                    View innerView = ((ViewGroup)view).GetChildAt(index);
                    SetUpCallbacksToHideKeyboard(innerView);
                }
            }
        }                
      
        /// <summary>
        /// Registered on the password field only. Enter's key-down runs ValidateUser and is
        /// consumed; Enter's key-up and all other keys return false and pass through.
        /// </summary>
        public bool OnKey(View v, [GeneratedEnum] Keycode keyCode, KeyEvent e)
        {
            if ((e.Action == KeyEventActions.Down) && (keyCode == Keycode.Enter))
            {
                ViewModel.ValidateUser.Execute(null);
                return true;
            }

            return false;
        }
        
        /// <summary>
        /// Any touch on a registered view hides the keyboard. Only the logo's touches reach the
        /// gesture detector and are consumed; others return false so the view's own handling, such
        /// as button clicks, still runs.
        /// </summary>
        public bool OnTouch(View v, MotionEvent e)
        {
            HideSoftKeyboard();

            if (v.Id == _honeywellLogo.Id)
            {                
                _gestureDetector.OnTouchEvent(e);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Does not finish the activity; the whole task goes to the background and the login screen
        /// stays underneath.
        /// </summary>
        public override void OnBackPressed()
        {
            Core.Helpers.LoggerHelper.Trace("LoginView.OnBackPressed Start");
            MoveTaskToBack(true);
        }

        protected override void OnCreate(Bundle bundle)
        {
            Core.Helpers.LoggerHelper.Trace("LoginView.OnCreate Start");

            base.OnCreate(bundle);

            // Pan rather than resize, so the layout shifts instead of shrinking when the keyboard
            // opens.
            Window.SetSoftInputMode(SoftInput.AdjustPan);

            _fontService = Mvx.Resolve<IFontService>();
                                 
            SetContentView(Resource.Layout.LoginView);            
                        
            _gestureDetector = new GestureDetector(this, new MyGestureDetector());
            _honeywellLogo = FindViewById<ImageView>(Resource.Id.LoginHoneywellLogo);
            _honeywellLogo.SetOnTouchListener(this);
            var passwordEditText = FindViewById<EditText>(Resource.Id.PasswordEditText);
            
            var helpButton = FindViewById<Button>(Resource.Id.LoginHelp);
            var demoButton = FindViewById<Button>(Resource.Id.LoginDemo);
            _invalidEmailMessage = FindViewById<TextView>(Resource.Id.UsernameEditInvalidMessage);
            
            _usernameEditText = FindViewById<EditText>(Resource.Id.UsernameEditText);
            _fontService.SetFont(_usernameEditText, _fontService.RegularFont);
            
            _fontService.SetFont(passwordEditText, _fontService.RegularFont);
            _fontService.SetFont(helpButton, _fontService.BoldFont);
            _fontService.SetFont(demoButton, _fontService.RegularFont);

            _usernameEditText.FocusChange += UsernameEditTextFocusChange;
            passwordEditText.SetOnKeyListener(this);

            var top = FindViewById<LinearLayout>(Resource.Id.top);
            // Starts the keyboard-hiding walk at the "top" layout.
            SetUpCallbacksToHideKeyboard(top);
            
            var passwordResetText = FindViewById<TextView>(Resource.Id.PasswordReset);
            // Invisible rather than Gone, so the hidden text still keeps its space in the layout.
            passwordResetText.Visibility = ViewStates.Invisible;
        }

        /// <summary>
        /// Releases what OnPause leaves in place: the gesture detector, the logo's listener and the
        /// EULA subscription.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            if (_gestureDetector != null)
            {
                _gestureDetector.Dispose();
                _gestureDetector = null;
            }
            _honeywellLogo.SetOnTouchListener(null);   

            if (_eulaResponseToken != null)
            {
                _messenger.Unsubscribe<AcceptedEulaMessage>(_eulaResponseToken);
                _eulaResponseToken.Dispose();
                _eulaResponseToken = null;
            }
        }

        /// <summary>
        /// Marks the view model visible and subscribes before resetting the static
        /// LoggingOutStarted flag. A pending demo click resets the login state when the user
        /// returns.
        /// </summary>
        protected override void OnResume()
        {
            OverridePendingTransition(Resource.Animation.abc_slide_in_bottom, Resource.Animation.fade_out);
            base.OnResume();
            ViewModel.IsVisible = true;
            SubscribeMessages();
            LoginViewModel.LoggingOutStarted = false;
            if (ViewModel.IsDemoClicked)
            {
                ViewModel.ResetLogin();
            }
        }

        /// <summary>
        /// Mirrors OnResume: hidden, then unsubscribed, with the EULA token kept.
        /// </summary>
        protected override void OnPause()
        {
            OverridePendingTransition(0, Resource.Animation.slide_down);
            base.OnPause();
            ViewModel.IsVisible = false;
            UnSubscribeMessages();
        }

        /// <summary>
        /// Restores through the property rather than the field so the error styling is redrawn. The
        /// key must match the one used in OnSaveInstanceState.
        /// </summary>
        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
        {
            base.OnRestoreInstanceState(savedInstanceState);
            IsUsernameEditTextValid = savedInstanceState.GetBoolean("IsUsernameEditTextValid");
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            outState.PutBoolean("IsUsernameEditTextValid", IsUsernameEditTextValid);
        }

        protected override void OnStart()
        {
            base.OnStart();
            LoggerHelper.TraceView();
        }

        protected override void OnStop()
        {
            base.OnStop();
            LoggerHelper.TraceView();
        }
        
        private void UsernameEditTextFocusChange(object sender, View.FocusChangeEventArgs e)
        {
            UpdateUsernameTextFocus();            
        }

        internal bool IsUsernameEditTextValid
        {
            get { return _isUsernameEditTextValid; }
            set
            {
                _isUsernameEditTextValid = value;
                UpdateUsernameText();
            }
        }

        /// <summary>
        /// On blur, an empty or trimmed-valid email counts as valid, so an empty field shows no
        /// error. While focused, a valid address can clear an error but nothing sets one, which
        /// keeps the error from appearing mid-typing.
        /// </summary>
        private void UpdateUsernameTextFocus()
        {
            var regexService = Mvx.Resolve<IRegexService>();

            if (!_usernameEditText.HasFocus)
            {
                var isValid = string.IsNullOrEmpty(ViewModel.Username) || regexService.IsValidEmailAddress(ViewModel.Username?.Trim());
                IsUsernameEditTextValid = isValid;
            }
            else
            {
                if (regexService.IsValidEmailAddress(ViewModel.Username?.Trim()))
                {
                    IsUsernameEditTextValid = true;
                }
            }
        }

        /// <summary>
        /// Valid hides the message and uses gray text on the rounded background; invalid shows the
        /// message with red text on the error background.
        /// </summary>
        private void UpdateUsernameText()
        {
            if (IsUsernameEditTextValid)
            {
                _invalidEmailMessage.Visibility = ViewStates.Gone;
                _usernameEditText.SetTextColor(Android.Graphics.Color.Gray);
                _usernameEditText.SetBackgroundResource(Resource.Drawable.roundedge);
            }
            else
            {
                _invalidEmailMessage.Visibility = ViewStates.Visible;
                _usernameEditText.SetTextColor(Android.Graphics.Color.Red);
                _usernameEditText.SetBackgroundResource(Resource.Drawable.roundedgeerror);
            }
        }

        /// <summary>
        /// Each message handler is async void and awaits one alert. Not-activated and
        /// too-many-attempts use the login-failed title, while server-error and timeout use the
        /// generic server-error title.
        /// </summary>
        private async void NotActivated(AccountNotActivatedMessage obj)
        {
            await Mvx.Resolve<IAlert>().ShowAsync(LocalStrings.LoginFailedErrorMessageTitle, LocalStrings.LoginActivationErrorMessage, LocalStrings.GenericOK);
        }

        private async void ServerError(ServerErrorMessage obj)
        {
            await Mvx.Resolve<IAlert>().ShowAsync(LocalStrings.GenericServerErrorMessageTitle, LocalStrings.GenericServerErrorMessage, LocalStrings.GenericOK);
        }

        private async void EnterLoginDetails(EnterLoginDetailsMessage obj)
        {
            await Mvx.Resolve<IAlert>().ShowAsync(LocalStrings.LoginErrorMessageTitle, LocalStrings.LoginIncompleteCredentialsErrorMessage, LocalStrings.GenericOK);            
        }

        private async void LoginFailed(AccessFailedMessage obj)
        {
            await Mvx.Resolve<IAlert>().ShowAsync(LocalStrings.LoginErrorMessageTitle, LocalStrings.LoginIncorrectCredentialsErrorMessage, LocalStrings.GenericOK);        
        }

        private async void LoginTooManyAttempts(LoginTooManyAttemptsMessage obj)
        {
            await Mvx.Resolve<IAlert>().ShowAsync(LocalStrings.LoginFailedErrorMessageTitle, LocalStrings.LoginTooManyAttemptsErrorMessage, LocalStrings.GenericOK);
        }

        private async void LoginTimeOut(TimedOutMessage obj)
        {
            await Mvx.Resolve<IAlert>().ShowAsync(LocalStrings.GenericServerErrorMessageTitle, LocalStrings.GenericServiceTimeOutMessage, LocalStrings.GenericOK);            
        }
    }
}
