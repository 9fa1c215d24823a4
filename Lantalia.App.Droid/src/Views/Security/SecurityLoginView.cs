/*
 * Hosts the security login form. It inflates a bound layout, applies fonts to the labels, fields
 * and button, and underlines the footer text. Pressing Done on the passcode keyboard hides the
 * soft keyboard and then clicks the login button, so the keyboard and the button take the same
 * submit path. While resumed, it listens on the main thread for side-panel toggle messages:
 * closing the panel hides the keyboard and clears focus, and opening it does nothing on Android.
 * The subscription is made in OnResume and dropped in OnPause, so it exists only while the
 * fragment is in the foreground.
 */
using Android.OS;
using Android.Views;
using Android.Content;
using Android.Widget;
using Android.Views.InputMethods;

using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;

using Lantalia.App.Core.ViewModels.Security;
using Lantalia.App.Droid.Helpers;
using Lantalia.App.Droid.Services;
using static Lantalia.App.Core.Messages.ViewUpdateMessages;

namespace Lantalia.App.Droid.Views.Security
{
    public class SecurityLoginView : MvxFragment<SecurityLoginViewModel>
    {
        IMvxMessenger _messenger;
        /// <summary>
        /// Live only between OnResume and OnPause; null while the fragment is paused.
        /// </summary>
        MvxSubscriptionToken _sidePanelToggledToken;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var ignore = this.BindingInflate(Resource.Layout.securityloginview_view, null);

            var passcodeLabel = ignore.FindViewById<TextView>(Resource.Id.securityLoginPasscodeLabel);
            var userLabel = ignore.FindViewById<TextView>(Resource.Id.securityLoginLabel);
            var user = ignore.FindViewById<EditText>(Resource.Id.securityLoginField);
            var pass = ignore.FindViewById<EditText>(Resource.Id.securityLoginPasscodeField);
            var submit = ignore.FindViewById<Button>(Resource.Id.securityLoginButton);
            var footer = ignore.FindViewById<TextView>(Resource.Id.loginSecurityFooterText);
            var _fontService = Mvx.Resolve<IFontService>();

            _fontService.SetFont(passcodeLabel, _fontService.SemiBoldFont);
            _fontService.SetFont(userLabel, _fontService.SemiBoldFont);
            _fontService.SetFont(user, _fontService.RegularFont);
            _fontService.SetFont(pass, _fontService.RegularFont);
            _fontService.SetFont(submit, _fontService.BoldFont);
            _fontService.SetFont(footer, _fontService.RegularFont);
            _messenger = Mvx.Resolve<IMvxMessenger>();
            UiUtils.UnderlineTextView(footer);

            pass.EditorAction += (sender, e) =>
            {
                // Left unhandled by default so that other editor actions keep their normal
                // behaviour; only Done is consumed.
                e.Handled = false;
                if (e.ActionId == ImeAction.Done)
                {
                    // CurrentFocus is null when no view holds focus, and the window token needed
                    // to hide the keyboard comes from the focused view.
                    if (Activity.CurrentFocus != null)
                    {
                        var inputManager = (InputMethodManager)Activity.GetSystemService(Context.InputMethodService);
                        inputManager.HideSoftInputFromWindow(Activity.CurrentFocus.WindowToken, HideSoftInputFlags.NotAlways);
                    }
                    // Performing a click runs whatever the button is bound to, so the submit logic
                    // lives in one place.
                    submit.PerformClick();
                    e.Handled = true;
                }
            };


            return ignore;
        }

        public override void OnResume()
        {
            base.OnResume();
            ViewModel.IsVisible = true;
            // Subscribing on every resume pairs with the unsubscribe in OnPause, so a paused
            // fragment receives no toggle messages.
            _sidePanelToggledToken = _messenger.SubscribeOnMainThread<SidePanelToggledMessage>(SidePanelIconPressed);
        }

        public override void OnPause()
        {
            ViewModel.IsVisible = false;
            // Relies on OnResume having stored the token; the field is then nulled so an old token
            // is not kept past the pause.
            _messenger.Unsubscribe<SidePanelToggledMessage>(_sidePanelToggledToken);
            _sidePanelToggledToken = null;
            base.OnPause();
        }

        private void SidePanelIconPressed(SidePanelToggledMessage message)
        {
            // Opened means the side panel has just been shown; any other state is treated as
            // closed.
            if (message.Opened)
                FocusEntryWithKeyboard();
            else
                HideKeyboard();
        }

        private void FocusEntryWithKeyboard()
        {
            // Android default is to open side menu with the focus already
            // set on the user name entry, which allows the keyboard to open
            // There is no known trick to bypass this so for Android we will
            // ignore this msg
        }

        private void HideKeyboard()
        {
            if (Activity.CurrentFocus != null)
            {
                var inputManager = (InputMethodManager)Activity.GetSystemService(Context.InputMethodService);
                // Hides the keyboard with no flag restriction, unlike the Done handler, which
                // passes NotAlways; focus is then cleared from the view that held it.
                inputManager.HideSoftInputFromWindow(Activity.CurrentFocus.WindowToken, HideSoftInputFlags.None);
                Activity.CurrentFocus.ClearFocus();
            }
        }
    }
}
