/*
 * A blocking account-failure screen, locked to portrait. The layout is loaded once on creation,
 * and the back key is swallowed so this screen cannot be left that way. Start and stop are traced,
 * and the bound view model's IsVisible flag follows the resume/pause cycle.
 */
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using MvvmCross.Droid.Views;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.Resources.LocalStrings;
using Lantalia.App.Core.ViewModels;
using Android.App;

namespace Lantalia.App.Droid.Views
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class ErrorGlobalAccountFailedView : MvxActivity
    {
        public override void OnBackPressed()
        {
            // not allowed!!
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.WarningAccountFailed);
            // Accessibility services read this content description. It is the localized logout
            // menu label in lower case.
            FindViewById<Button>(Resource.Id.logoutButton).ContentDescription = LocalStrings.LeftMenuLogoutCell.ToLower();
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

        protected override void OnResume()
        {
            base.OnResume();
            // The pattern match skips the flag when the view model is null or is not a
            // BaseViewModel.
            if (ViewModel is BaseViewModel viewModel) viewModel.IsVisible = true;
        }

        protected override void OnPause()
        {
            base.OnPause();
            if (ViewModel is BaseViewModel viewModel) viewModel.IsVisible = false;
        }
    }
}
