/*
 * The security contacts settings screen, locked to portrait. It sets fonts on the toolbar title,
 * error title, error description and support link in its own layout. When the layout has a toolbar
 * title, it binds that title to the view model's Title. Start is traced, and ViewModel.IsVisible
 * is true only between resume and pause.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Droid.Views;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Droid.Services;
using MvvmCross.Platform;
using Android.App;
using Android.Content.PM;

namespace Lantalia.App.Droid.Views
{
    /// <summary>
    /// AdjustResize lets the window shrink to make room for the soft keyboard.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class SettingsViewSecurityContactsView : MvxActivity<SettingsViewSecurityContactsViewModel>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.SettingsViewSecurityContactsView);

            var fontService = Mvx.Resolve<IFontService>();

            // Each font call looks up its view in SettingsViewSecurityContactsView, the layout set
            // just above, so SetContentView must come first.
            fontService.SetFont(FindViewById<TextView>(Resource.Id.legalToolbarTitleText), fontService.SemiBoldFont);
            fontService.SetFont(FindViewById<TextView>(Resource.Id.errorTitleText), fontService.SemiBoldFont);
            fontService.SetFont(FindViewById<TextView>(Resource.Id.errorDescriptionTwoText), fontService.RegularFont);
            fontService.SetFont(FindViewById<Button>(Resource.Id.supportLinkButton), fontService.RegularFont);

            var settingsTitle = FindViewById<TextView>(Resource.Id.legalToolbarTitleText);
            // The title binding is created only when the toolbar title exists in the layout.
            if (settingsTitle != null)
            {
                var set = this.CreateBindingSet<SettingsViewSecurityContactsView, SettingsViewSecurityContactsViewModel>();
                set.Bind(settingsTitle).To(vm => vm.Title);
                set.Apply();
            }
        }

        protected override void OnStart()
        {
            base.OnStart();
            LoggerHelper.TraceView();
        }

        protected override void OnResume()
        {
            base.OnResume();
            // The view model is strongly typed here, so no pattern match is needed before setting
            // the flag.
            ViewModel.IsVisible = true;
        }

        protected override void OnPause()
        {
            base.OnPause();
            ViewModel.IsVisible = false;
        }
    }
}
