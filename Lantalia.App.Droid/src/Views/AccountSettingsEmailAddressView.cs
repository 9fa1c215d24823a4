/*
 * Runs the account-settings screen for an email address and follows the address screen's pattern.
 * It sets the title font, sends save to SaveEmailData and cancel to CloseView, and binds only the
 * title. No messenger subscriptions are made, so nothing needs releasing.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Droid.Services;

namespace Lantalia.App.Droid.Views
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustPan)]    
    public class AccountSettingsEmailAddressView : BaseSettingsView<AccountSettingsEmailAddressViewModel>
    {
        /// <summary>
        /// Closes through the view model before the base finishes the activity, matching the cancel
        /// image.
        /// </summary>
        public override void OnBackPressed()
        {
            ViewModel.CloseView();
            base.OnBackPressed();
        }
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.AccountSettingsEmailAddress);

            var fontService = Mvx.Resolve<IFontService>();
            fontService.SetFont(FindViewById<TextView>(Resource.Id.UserSettingsTitle), fontService.SemiBoldFont);

            // Save goes to the email-specific SaveEmailData; cancel shares CloseView with the back
            // button.
            FindViewById<ImageView>(Resource.Id.SaveChangesImage).Click += (sender, e) => { ViewModel.SaveEmailData(); };
            FindViewById<ImageView>(Resource.Id.CancelChangesImage).Click += (sender, e) => { ViewModel.CloseView(); };


            var set = this.CreateBindingSet<AccountSettingsEmailAddressView, AccountSettingsEmailAddressViewModel>();
            set.Bind(FindViewById<TextView>(Resource.Id.UserSettingsTitle)).To(vm => vm.Title);
            set.Apply();
        }
    }
}
