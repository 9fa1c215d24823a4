/*
 * Portrait-only fragment screen for an unknown-system error that keeps the view model's location
 * settings subscription in step with the fragment lifecycle. The subscription is created when the
 * view is built and on every resume, and it is removed on pause and again on destroy. On start the
 * screen publishes an analytics message naming itself, and on resume it hides the flyout layout if
 * the root view contains one.
 */
using Android.App;
using Android.Content.PM;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Droid.Views;
using MvvmCross.Plugins.Messenger;
using System.Timers;
using Lantalia.App.Core.Messages;
using System;
using Lantalia.App.Core.ViewModels;
using MvvmCross.Platform;
using System.Linq;

namespace Lantalia.App.Droid.Views
{
	[Activity (ScreenOrientation = ScreenOrientation.Portrait)]
	public class ErrorUnknownSystemFragmentView : BaseLocationFragmentView
	{
		public new ErrorUnknownSystemViewModel ViewModel
		{
			get
			{
				return base.ViewModel as ErrorUnknownSystemViewModel;
			}
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = base.OnCreateView(inflater, container, savedInstanceState);

			// Inflate the layout. In OnCreateView.
			var controlsLayout = this.BindingInflate(Resource.Layout.LocationErrorView_ControlsLayout, null);

			// Subscribe to location changes
			ViewModel.CreateLocationSettingsSubscription();

            var errorControlsLayout = controlsLayout.FindViewById<RelativeLayout>(Resource.Id.errorControlsLayout);
            var gridView = errorControlsLayout.FindViewById<MvxGridView>(Resource.Id.errorMessageContainer);
            // One column per toolbar button, so three buttons are laid out as a single row of
            // three.
            gridView.NumColumns = ViewModel.ToolbarViewModel.ToolbarButtons.Count();

			// The inflated controls layout, not the base view, becomes the fragment's view.
			return controlsLayout;
		}

		public override void OnStart()
		{
			base.OnStart();

			Mvx.Resolve<IMvxMessenger>().Publish(new Lantalia.App.Core.Messages.AnalyticsTrackViewMessage(this, "UnknownSystemViewOpen"));
		}

		public override void OnResume()
		{
			base.OnResume();

            //Make sure the friends menu is always hidden on this screen.
            var flyoutLayout = this.View.RootView.FindViewById<RelativeLayout>(Resource.Id.flyoutLayout);

			// The flyout is looked up from the root view and may be absent, so a missing layout is
			// skipped.
			if (flyoutLayout != null)
			{
				flyoutLayout.Visibility = ViewStates.Invisible;
			}

			EnsureSubscribed();
		}

		public override void OnPause()
		{
			base.OnPause();

			EnsureUnsubscribed();
		}

		public override void OnDestroy()
		{
			// Unsubscribe from location changes
			EnsureUnsubscribed();

			base.OnDestroy();
		}

		private void EnsureSubscribed()
		{
			// Subscribe to location changes
			ViewModel.CreateLocationSettingsSubscription();
		}

		private void EnsureUnsubscribed()
		{
			// Unsubscribe from location changes
			ViewModel.RemoveLocationSettingsSubscription();
		}
	}
}
