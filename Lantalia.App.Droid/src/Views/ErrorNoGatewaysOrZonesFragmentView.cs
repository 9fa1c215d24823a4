/*
 * Fragment for the no-gateways-or-zones error. It inflates its own bound layout and discards the
 * base view. It sets the toolbar grid's column count to the number of toolbar buttons, hides the
 * main header on resume, and keeps the view model's location settings subscription active from
 * OnResume until OnPause or OnDestroy. OnStart publishes an analytics view message.
 */
using Lantalia.App.Core.ViewModels;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using MvvmCross.Binding.Droid.BindingContext;
using Lantalia.App.Core.Helpers;
using Std = System;
using Lantalia.App.Droid.Helpers;
using System.Linq;
using MvvmCross.Binding.Droid.Views;
using Android.Widget;
using Lantalia.App.Core.Models;
using Jallavik.Localisation;
using Lantalia.App.Core.Messages;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Platform;

namespace Lantalia.App.Droid.Views
{
	[Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class ErrorNoGatewaysOrZonesFragmentView : BaseLocationFragmentView
	{
		public ErrorNoGatewaysOrZonesFragmentView()
		{
		}

		public new ErrorNoGatewaysOrZonesViewModel ViewModel { get { return base.ViewModel as ErrorNoGatewaysOrZonesViewModel; } }

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			// Base OnCreateView is still called, but the view it returns is not used.
			var ignored = base.OnCreateView(inflater, container, savedInstanceState);
			var notesView = this.BindingInflate(Resource.Layout.view_errornogatewaysorzones, null);
            ViewModel.CreateLocationSettingsSubscription();

            var lt = notesView.FindViewById<RelativeLayout>(Resource.Id.my_gridV);
            var gridView= lt.FindViewById<MvxGridView>(Resource.Id.grid);
            // One column per button puts them all in a single row, e.g. three toolbar buttons give
            // NumColumns = 3.
            gridView.NumColumns = ViewModel.ToolbarViewModel.ToolbarButtons.Count();
			return notesView;
		}

        public override void OnStart()
        {
			base.OnStart();
            Mvx.Resolve<IMvxMessenger>().Publish(new AnalyticsTrackViewMessage(this, "NoGatewayOpen"));
        }

		public override void OnResume()
		{
            base.OnResume();

            // Searched from the root view rather than this fragment's own view. If no such header
            // exists, nothing is hidden, and nothing here makes it visible again.
            var header = View.RootView.FindViewById<RelativeLayout>(Resource.Id.main_header);
            if (header != null)
                header.Visibility = ViewStates.Invisible;

            EnsureSubscribed();
        }

        public override void OnPause()
        {
            base.OnPause();
            EnsureUnsubscribed();
        }

        public override void OnDestroy()
        {
            // Runs before base.OnDestroy and after OnPause has already unsubscribed, so
            // RemoveLocationSettingsSubscription must cope with being called twice.
            EnsureUnsubscribed();
            base.OnDestroy();
        }

        private void EnsureSubscribed()
        {
            ViewModel.CreateLocationSettingsSubscription();
        }

        private void EnsureUnsubscribed()
        {
            ViewModel.RemoveLocationSettingsSubscription();
        }
    }
}
