/*
 * Shows a single PIN entry field, two-way bound to the view model's Pin, and drives the soft
 * keyboard around it. While the fragment is resumed, it marks the view model visible, listens for
 * side-panel toggle messages and asks for the side panel to be hidden. Pausing undoes all of this
 * and clears the field. Pressing Done with a PIN shorter than AppConstants.PinLength shows an
 * alert instead of finishing.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Plugins.Messenger;
using static Lantalia.App.Core.Messages.ViewUpdateMessages;
using Lantalia.App.Core.Resources.LocalStrings;
using Lantalia.App.Core.ViewModels.Security;
using Lantalia.App.Config;

namespace Lantalia.App.Droid.Views.Security
{
    /// <summary>
    /// Fixes the Java-side class name under which this fragment is registered.
    /// </summary>
    [Register("lantalia.app.droid.views.security.SecurityPinView")]
    public class SecurityPinView : MvxFragment<SecurityPinViewModel>
    {
        private EditText _entry;
        
        private IMvxMessenger _messenger;
        private MvxSubscriptionToken _sidePanelToggledToken;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The messenger is resolved in OnCreate because OnResume and OnPause use it to
            // subscribe and unsubscribe.
            _messenger = MvvmCross.Platform.Mvx.Resolve<IMvxMessenger>();
        }

        /// <summary>
        /// The PIN field, bound to the view model's Pin. No layout for this page came with the
        /// app, so it is made here in its plainest form.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            _entry = new EditText(Activity);
            _entry.Touch += PinView_OnTouched;
            _entry.FocusChange += PinView_OnFocusChanged;
            _entry.EditorAction += PinView_OnEditorAction;
            var set = this.CreateBindingSet<SecurityPinView, SecurityPinViewModel>();
            set.Bind(_entry).To(vm => vm.Pin).TwoWay();
            set.Apply();
            return _entry;
        }

        public override void OnResume()
        {
            base.OnResume();
            ViewModel.IsVisible = true;
            // The token is kept so OnPause can unsubscribe. The handler runs on the main thread
            // because it shows and hides the keyboard.
            _sidePanelToggledToken = _messenger.SubscribeOnMainThread<SidePanelToggledMessage>(SidePanelIconPressed);
            _messenger.Publish(new HideSidePanelMessage(this));
            FocusEntryWithKeyboard();
        }

        public override void OnPause()
        {
            ViewModel.IsVisible = false;
            // The field is emptied so the PIN is not shown when the page comes back.
            _entry.Text = string.Empty;
            HideKeyboard();
            _messenger.Unsubscribe<SidePanelToggledMessage>(_sidePanelToggledToken);
            _sidePanelToggledToken = null;
            base.OnPause();
        }

        private void SidePanelIconPressed(SidePanelToggledMessage message)
        {
            if (message.Opened)
            {
                FocusEntryWithKeyboard();
            } 
            else 
            {
                HideKeyboard();
            }
        }

        private void FocusEntryWithKeyboard()
        {
            _entry.RequestFocus();
            // The keyboard is shown 200 ms after focus is requested. The Activity check skips this
            // if the fragment has been detached in the meantime.
            _entry.PostDelayed(() => {
                if (Activity != null)
                {
                    ((InputMethodManager)Activity.GetSystemService(Context.InputMethodService)).ShowSoftInput(_entry,ShowFlags.Forced);
                }
            },200);
        }

        private void HideKeyboard()
        {
            ((InputMethodManager)Activity.GetSystemService(Context.InputMethodService)).HideSoftInputFromWindow(_entry.WindowToken, HideSoftInputFlags.None);
        }
        
        private void PinView_OnTouched(object sender, View.TouchEventArgs e)
        {
            if(e.Event.Action == MotionEventActions.Up)
            {
                FocusEntryWithKeyboard();
            }
        }

        private void PinView_OnFocusChanged(object sender, View.FocusChangeEventArgs e)
        {
            // Puts the cursor after the last character whenever focus changes.
            _entry.SetSelection(_entry.Length());
        }

        private async void PinView_OnEditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            // The action starts out unhandled so Done keeps its usual behaviour. It is marked
            // handled only when the PIN is too short.
            e.Handled = false;
            if (e.ActionId == ImeAction.Done)
            {
                // A null Pin is not checked. If PinLength were 4, a Pin of "12" would show the
                // alert with 4 in its message.
                if (ViewModel.Pin != null && ViewModel.Pin.Length < AppConstants.PinLength)
                {
                    e.Handled = true;
                    var message = string.Format(LocalStrings.SecurityPinLengthMessage, AppConstants.PinLength);
                    await MvvmCross.Platform.Mvx.Resolve<Jallavik.Plugin.Alert.Abstractions.IAlert>().ShowAsync(LocalStrings.SecurityPinEnterTitle, message, LocalStrings.GenericOK);
                    
                    e.Handled = true;
                }   
            }
        }
    }
}
