/*
 * Portrait activity for the maintenance-mode screen. It shows the real-time-closed layout, logs
 * start and stop, and keeps the view model's IsVisible in step with resume and pause.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using MvvmCross.Droid.Views;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.ViewModels;

namespace Lantalia.App.Droid.Views
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class MaintenanceModeView : MvxActivity
    {
        public override void OnBackPressed()
        {
            LoggerHelper.Trace("MaintenanceModeView.OnBackPressed Start");
            // The task moves to the background instead of the activity finishing, so the back key
            // never leaves this screen for an earlier one.
            MoveTaskToBack(true);
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.RealTimeClosedView);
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
            // The pattern match skips view models that do not derive from BaseViewModel.
            if (ViewModel is BaseViewModel viewModel) viewModel.IsVisible = true;
        }

        protected override void OnPause()
        {
            base.OnPause();
            if (ViewModel is BaseViewModel viewModel) viewModel.IsVisible = false;
        }
    }
}
