/*
 * Portrait schedule overview activity that loads its layout and copies its own visibility into the
 * view model: IsVisible becomes true on resume and false on pause, but only when the attached view
 * model is a BaseViewModel. It also traces start and stop, ignores the back key, and on destroy
 * releases a messenger subscription token if one is held.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using MvvmCross.Droid.Views;
using MvvmCross.Plugins.Messenger;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.Services;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Core.ViewModels.Schedule;
using Lantalia.App.Droid.Controls;
using Lantalia.App.Droid.Services;
using Lantalia.DataServices.Facades.Models.Enums;

namespace Lantalia.App.Droid.Views
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class ScheduleLocationOverviewView : MvxActivity
    {
        private MvxSubscriptionToken _connectionToken;

        /// <summary>
        /// The empty body skips the default back handling, so pressing back leaves this screen
        /// open.
        /// </summary>
        public override void OnBackPressed()
        {
        }

        protected override void OnStart()
        {
            base.OnStart();
            LoggerHelper.TraceView("/Users/runner/work/1/s/mobile-apps/Lantalia.Mobile/Lantalia.App.Droid/Views/Schedule/ScheduleLocationOverviewView.cs", "OnStart");
        }

        protected override void OnStop()
        {
            base.OnStop();
            LoggerHelper.TraceView("/Users/runner/work/1/s/mobile-apps/Lantalia.Mobile/Lantalia.App.Droid/Views/Schedule/ScheduleLocationOverviewView.cs", "OnStop");
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.activity_schedule_location_overview);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            // Disposing the token ends its messenger subscription, and clearing the field keeps it
            // from being disposed a second time.
            if (_connectionToken != null)
            {
                _connectionToken.Dispose();
                _connectionToken = null;
            }
        }
        
        protected override void OnResume()
        {
            base.OnResume();

            // The pattern match skips the flag when the view model is null or of another type.
            if (ViewModel is BaseViewModel baseViewModel)
            {
                baseViewModel.IsVisible = true;
            }
        }

        protected override void OnPause()
        {
            base.OnPause();

            if (ViewModel is BaseViewModel baseViewModel)
            {
                baseViewModel.IsVisible = false;
            }
        }
    }
}
