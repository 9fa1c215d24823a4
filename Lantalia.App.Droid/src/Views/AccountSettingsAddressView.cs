/*
 * Runs the account-settings screen for editing an address. OnCreate inflates the layout and sets
 * the title font. It wires the save and cancel images to view-model calls and binds the title, the
 * address label and the country name. It also caps the third address line and subscribes to
 * country and language change messages, which it copies into the view model. The subscriptions are
 * released on whichever comes first, a back press or OnDestroy; nulling the tokens turns the later
 * release into a no-op.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using System.Timers;
using Lantalia.App.Core;
using Lantalia.App.Core.Converters;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Droid.Services;

namespace Lantalia.App.Droid.Views
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustPan)]    
    public class AccountSettingsAddressView : BaseSettingsView<AccountSettingsAddressViewModel>
    {
        /// <summary>
        /// Resolved in OnCreate and reused by UnsubscribeMessages, so releasing depends on OnCreate
        /// having run first.
        /// </summary>
        private IMvxMessenger _messenger;

        /// <summary>
        /// Null means "not subscribed"; UnsubscribeMessages reads null this way to avoid releasing
        /// twice.
        /// </summary>
        private MvxSubscriptionToken _countryChangedToken;
        private MvxSubscriptionToken _languageChangedToken;

        /// <summary>
        /// Closes through the view model first, then lets the base finish the activity, then drops
        /// the subscriptions so OnDestroy later finds null tokens and skips them.
        /// </summary>
        public override void OnBackPressed()
        {
            ViewModel.CloseView();
            base.OnBackPressed();
            UnsubscribeMessages();
        }
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            _messenger = Mvx.Resolve<IMvxMessenger>();

            SetContentView(Resource.Layout.AccountSettingsAddress);

            var fontService = Mvx.Resolve<IFontService>();
            fontService.SetFont(FindViewById<TextView>(Resource.Id.UserSettingsTitle), fontService.SemiBoldFont);

            // Save and cancel are plain click handlers, not bindings; cancel takes the same
            // CloseView path as the back button.
            FindViewById<ImageView>(Resource.Id.SaveChangesImage).Click += (sender, e) => { ViewModel.SaveData(); };
            FindViewById<ImageView>(Resource.Id.CancelChangesImage).Click += (sender, e) => { ViewModel.CloseView(); };


            var set = this.CreateBindingSet<AccountSettingsAddressView, AccountSettingsAddressViewModel>();
            set.Bind(FindViewById<TextView>(Resource.Id.UserSettingsTitle)).To(vm => vm.Title);
            // The label text is not a bound string; the converter derives it from the
            // PoBoxRequired flag.
            set.Bind(FindViewById<TextView>(Resource.Id.AddressLabel)).To(vm => vm.PoBoxRequired).WithConversion(new AddressLabelConverter());
            // Country holds a code, and the converter turns it into the display name shown in the
            // text view.
            set.Bind(FindViewById<TextView>(Resource.Id.CountryTextView)).To(vm => vm.Country).WithConversion(new CountryCodeToNameValueConverter());
            // Bindings in an MvvmCross set take effect only on Apply, so every Bind call must come
            // before it.
            set.Apply(); 
            
            // Limits Line3 to 20 characters; SetFilters replaces the EditText's whole filter array
            // rather than adding to it.
            var filterInput = new Android.Text.InputFilterLengthFilter(20);
            FindViewById<EditText>(Resource.Id.Line3EditText).SetFilters(new Android.Text.IInputFilter[] { filterInput });
            
            // Main-thread delivery lets the handlers set view-model properties whose bindings
            // touch views.
            _countryChangedToken = _messenger.SubscribeOnMainThread<SettingsLocationCountryChangedMessage>(UpdateCountry);
            _languageChangedToken = _messenger.SubscribeOnMainThread<SettingsLanguageChangedMessage>(UpdateLanguage);

        }

        /// <summary>
        /// Covers exits that skip the back button; the null checks make a second release after
        /// OnBackPressed harmless.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            UnsubscribeMessages();
        }

        private void UpdateCountry(SettingsLocationCountryChangedMessage obj)
        {
            // Setting Country refreshes CountryTextView through the binding made in OnCreate.
            ViewModel.Country = obj.LocationCountry;
        }

        private void UpdateLanguage(SettingsLanguageChangedMessage obj)
        {
            ViewModel.Language = obj.Language;
        }

        /// <summary>
        /// Each token is released only if set and is then cleared, so repeated calls do nothing.
        /// </summary>
        private void UnsubscribeMessages()
        {
            if (_countryChangedToken != null)
            {
                _messenger.Unsubscribe<SettingsLocationCountryChangedMessage>(_countryChangedToken);
                _countryChangedToken = null;
            }

            if (_languageChangedToken != null)
            {
                _messenger.Unsubscribe<SettingsLanguageChangedMessage>(_languageChangedToken);
                _languageChangedToken = null;
            }
                
        }
    }
}
