/*
 * Portrait-only screen for the active alerts overview. It inflates its layout, logs when it
 * starts, hands the back key to the view model, and sets slide animations on resume and pause.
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
    public class ActiveAlertOverviewView : MvxActivity
    {
        public new ActiveAlertsOverviewViewModel ViewModel
        {
            // The as-cast yields null when the bound view model is of another type, so calls made
            // through this property assume an ActiveAlertsOverviewViewModel.
            get => base.ViewModel as ActiveAlertsOverviewViewModel;
            set => base.ViewModel = value;
        }

        public override void OnBackPressed()
        {
            // base.OnBackPressed is not called, so closing the screen is left entirely to the view
            // model.
            ViewModel.Close();
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.ActiveAlertOverview);
        }

        protected override void OnStart()
        {
            LoggerHelper.TraceView();
            base.OnStart();
        }

        protected override void OnResume()
        {
            OverridePendingTransition(Resource.Animation.slide_in_from_right, Resource.Animation.slide_out_to_left);
            base.OnResume();
        }

        protected override void OnPause()
        {
            base.OnPause();
            OverridePendingTransition(0, Resource.Animation.slide_out_to_right);
        }
    }
}
