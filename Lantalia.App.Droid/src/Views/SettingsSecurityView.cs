/*
 * The security settings screen, locked to portrait and built on BaseSettingsView. It loads the
 * shared SettingsView layout and sets fonts on the title, the back label and the about texts. It
 * binds the title text to the view model's Title. Both the on-screen back image and the hardware
 * back key call ViewModel.CloseView.
 */
using System;
using Android.OS;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Droid.Services;
using MvvmCross.Platform;
using Android.App;
using Android.Content.PM;
using Android.Views;

namespace Lantalia.App.Droid.Views
{
    /// <summary>
    /// AdjustResize lets the window shrink to make room for the soft keyboard.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class SettingsSecurityView : BaseSettingsView<SettingsSecurityViewModel>
    {
        public override void OnBackPressed()
        {
            // CloseView runs before base.OnBackPressed, so the view model handles the close before
            // the base back handling.
            ViewModel.CloseView();
            base.OnBackPressed();
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.SettingsView);

            var fontService = Mvx.Resolve<IFontService>();

            fontService.SetFont(FindViewById<TextView>(Resource.Id.settingsTitleText), fontService.SemiBoldFont);
            fontService.SetFont(FindViewById<TextView>(Resource.Id.backTitleText), fontService.RegularFont);
            fontService.SetFont(FindViewById<TextView>(Resource.Id.about_box_title), fontService.RegularFont);
            fontService.SetFont(FindViewById<TextView>(Resource.Id.aboutButtonInformationDesc), fontService.RegularFont);
            fontService.SetFont(FindViewById<TextView>(Resource.Id.about_box_title2), fontService.RegularFont);
            fontService.SetFont(FindViewById<TextView>(Resource.Id.aboutInformation), fontService.RegularFont);

            // The back image only asks the view model to close; unlike the back key, it does not
            // also run base.OnBackPressed.
            FindViewById<ImageView>(Resource.Id.settingsBackButton).Click += ((sender, e) => ViewModel.CloseView());


            var settingsTitle = FindViewById<TextView>(Resource.Id.settingsTitleText);
            // Apply activates the binding, after which the title text follows the view model's
            // Title.
            var set = this.CreateBindingSet<SettingsSecurityView, SettingsSecurityViewModel>();
            set.Bind(settingsTitle).To(vm => vm.Title);
            set.Apply();
        }

        private void BackButton_Click(object sender, EventArgs e)
        {
            ViewModel.CloseView();
        }
    }
}
