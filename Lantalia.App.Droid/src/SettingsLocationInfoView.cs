/*
 * Android portrait settings screen for a location's general details, built on MvvmCross. OnCreate
 * resolves the messenger and string helper, wires the toolbar buttons, caps two text entries at 20
 * characters and binds three captions to the view model. It then subscribes to country,
 * location-type and time-zone messages, whose handlers copy each new value into the view model.
 * Only a location owner gets a working save button, which calls SaveData. The subscription tokens
 * are released by UnsubscribeMessages, which both OnBackPressed and OnDestroy call.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.Text;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Droid.Views;

namespace Lantalia.App.Droid
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = Android.Views.SoftInput.AdjustPan)]
    public class SettingsLocationInfoView : BaseSettingsView<SettingsLocationInfoViewModel>
    {
        IMvxMessenger _messenger;
        IStringUtils _stringUtils;

        /// <summary>
        /// Tokens returned by SubscribeOnMainThread. Each one is needed to unsubscribe, and it is
        /// set to null once released.
        /// </summary>
        MvxSubscriptionToken _countryChangedToken;
        MvxSubscriptionToken _locationTypeChangedToken;
        MvxSubscriptionToken _timeZoneChangedToken;


        /// <summary>
        /// Asks the view model to close, lets the base activity handle back, then releases the
        /// message subscriptions.
        /// </summary>
        public override void OnBackPressed()
        {
            ViewModel.CloseView();
            base.OnBackPressed();
            UnsubscribeMessages();
        }

        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);

            _messenger = Mvx.Resolve<IMvxMessenger>();
            _stringUtils = Mvx.Resolve<IStringUtils>();

            SetContentView(Resource.Layout.SettingsLocationInfoView);

            //Toolbar
            var toolbar = FindViewById<RelativeLayout>(Resource.Id.toolbar);
            // Owners get a click handler on save. For anyone else the button is set to Gone, so it
            // is hidden and takes no layout space. Both branches tolerate a layout that has no
            // save button.
            if (ViewModel.IsLocationOwner)
            {
                var save = toolbar.FindViewById<ImageView>(Resource.Id.button_save_changes);
                if (save != null)
                    save.Click += SaveAddressData;
            }
            else
            { 
                var save = toolbar.FindViewById<ImageView>(Resource.Id.button_save_changes);
                if (save != null)
                    save.Visibility = Android.Views.ViewStates.Gone;
            }

            var viewBack = toolbar.FindViewById<ImageView>(Resource.Id.button_back);
            // The back arrow closes through the view model without calling OnBackPressed, so its
            // subscriptions are left for OnDestroy to release.
            viewBack.Click += (sender, e) => ViewModel.CloseView();

            //Location Name
            var entryLocationName = FindViewById<EditText>(Resource.Id.entry_location_name);
            // Input beyond 20 characters is cut off by the length filter, whether it is typed or
            // pasted.
            entryLocationName.SetFilters(new IInputFilter[]
            {
                new InputFilterLengthFilter(20)
            });
            entryLocationName.TextChanged += (sender, e) =>
            {
                var title = e.Text.ToString();
                // Applies only when the text is already title case and the edit replaced an
                // equal-length run starting at position 0. The cursor then moves to the end of
                // that run; for example, replacing 5 characters at 0 with 5 new ones puts the
                // cursor at 5.
                if (title == _stringUtils.ToTitleCase(title))
                {
                    if (e.Start == 0 && e.BeforeCount == e.AfterCount)
                    {
                        entryLocationName.SetSelection(e.AfterCount);
                    }
                }
            };

            //Location Reference
            var entryLocationReference = FindViewById<EditText>(Resource.Id.entry_location_reference);
            entryLocationReference.SetFilters(new IInputFilter[]
            {
                new InputFilterLengthFilter(20)
            });

            // No Bind call takes effect until Apply runs. PoBoxRequired reaches its caption
            // through a label converter, and Country through a code-to-name converter.
            var set = this.CreateBindingSet<SettingsLocationInfoView, SettingsLocationInfoViewModel>();

            set.Bind(FindViewById<TextView>(Resource.Id.caption_general_information))
                .To(vm => vm.Title);

            set.Bind(FindViewById<TextView>(Resource.Id.caption_location_reference))
                .To(vm => vm.PoBoxRequired)
                .WithConversion(new Core.Converters.AddressLabelConverter());

            set.Bind(FindViewById<TextView>(Resource.Id.caption_location_country))
                .To(vm => vm.Country)
                .WithConversion(new Core.Converters.CountryCodeToNameValueConverter());
            set.Apply();

            // Messages are delivered on the main thread, so the handlers can safely set view-model
            // properties that drive bound views.
            _countryChangedToken = _messenger.SubscribeOnMainThread<SettingsLocationCountryChangedMessage>(UpdateCountry);
            _locationTypeChangedToken = _messenger.SubscribeOnMainThread<SettingsLocationTypeChangedMessage>(UpdateLocationType);
            _timeZoneChangedToken = _messenger.SubscribeOnMainThread<SettingsTimeZoneChangedMessage>(message => UpdateTimeZone(message));
        }

        /// <summary>
        /// Releases the subscriptions if OnBackPressed has not already done so.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            UnsubscribeMessages();
        }

        void UpdateCountry(SettingsLocationCountryChangedMessage obj)
        {
            ViewModel.Country = obj.LocationCountry;
        }

        void UpdateLocationType(SettingsLocationTypeChangedMessage obj)
        {
            ViewModel.LocationType = obj.LocationType;
        }

        void UpdateTimeZone(SettingsTimeZoneChangedMessage obj)
        {
            ViewModel.CurrentLocationTimeZone = obj.TimeZone;
        }

        void SaveAddressData(object sender, EventArgs e)
        {
            ViewModel.SaveData();
        }

        void CloseView(object sender, EventArgs e)
        {
            ViewModel.CloseView();
        }

        void UnsubscribeMessages()
        {
            // Each token is checked and then cleared, so calls from both OnBackPressed and
            // OnDestroy unsubscribe only once.
            if (_countryChangedToken != null)
            {
                _messenger.Unsubscribe<SettingsLocationCountryChangedMessage>(_countryChangedToken);
                _countryChangedToken = null;
            }

            if (_locationTypeChangedToken != null)
            {
                _messenger.Unsubscribe<SettingsLocationTypeChangedMessage>(_locationTypeChangedToken);
                _locationTypeChangedToken = null;
            }

            if (_timeZoneChangedToken != null)
            {
                _messenger.Unsubscribe<SettingsTimeZoneChangedMessage>(_timeZoneChangedToken);
                _timeZoneChangedToken = null;
            }
        }
    }
}
