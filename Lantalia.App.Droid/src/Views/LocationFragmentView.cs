/*
 * A portrait-only fragment for the location screen that inflates a bound layout, attaches adapters
 * to the room grid and the quick action grid, and wires swipe-to-refresh to the view model's
 * reload command. The lifecycle callbacks keep the view model's IsVisible flag and a server-error
 * messenger subscription in step with the fragment being on screen. It subscribes on resume and
 * disposes the subscription on pause, stop and destroy. Destroy also asks the view model to drop
 * its own message subscriptions. Server error messages arrive on the main thread and are passed to
 * the view model to show a generic error.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Platform;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Droid.Services;
using Xamarin.Essentials;
using Android.Widget;
using Lantalia.DataServices.Facades.Models.Enums;
using Microsoft.AppCenter.Analytics;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.Messages;
using MvvmCross.Plugins.Messenger;
using Jallavik.Localisation;
using Lantalia.App.Core.Resources.LocalStrings;
using AndroidX.SwipeRefreshLayout.Widget;

namespace Lantalia.App.Droid.Views
{
    /// <summary>
    /// Register gives the managed class a fixed Java type name, so it can be referred to by that
    /// name from the Java side.
    /// </summary>
    [Android.Runtime.Register("lantalia.app.droid.views.LocationFragmentView")]
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class LocationFragmentView : BaseLocationFragmentView
    {
        MvxGridView _gridView;
        private SwipeRefreshLayout swipeRefreshLayout;

        Android.Views.View _view;
        /// <summary>
        /// A null token means not subscribed, which lets the Ensure helpers be called repeatedly
        /// without subscribing twice or disposing twice.
        /// </summary>
        MvxSubscriptionToken _tokenServerError;
		/// <summary>
		/// A typed view of the base view model; it is null when the bound view model is not a
		/// LocationViewModel, hence the null checks in the helpers.
		/// </summary>
		public new LocationViewModel ViewModel => base.ViewModel as LocationViewModel;

        public LocationFragmentView()
        {
			// Required empty public constructor
		}

        public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
			base.OnCreateView(inflater, container, savedInstanceState);

            // A binding inflate, so bindings in the layout attach to this fragment's binding
            // context; a null parent means the view is not added to a container here.
            _view = this.BindingInflate(Resource.Layout.fragment_location, null);

            LoggerHelper.Trace($"LocationFragmentView.OnCreateView - is restoring: {savedInstanceState != null}");

			var fontService = Mvx.Resolve<IFontService>();
			var tvCurrentLocation = _view.FindViewById<TextView>(Resource.Id.LblCurrentLocation);
			fontService.SetFont(tvCurrentLocation, fontService.RegularFont);

			_gridView = _view.FindViewById<MvxGridView>(Resource.Id.RoomListView);
			// The room grid may be absent from the layout, so its adapter is only set when the
			// view is found.
			if (_gridView != null)
            {
                _gridView.Adapter = new GridRoomItemAdapter(_gridView.Context, BindingContext);
            }

			var availableQuickActionListView = _view.FindViewById<MvxGridView>(Resource.Id.QuickActionListView);
			availableQuickActionListView.Adapter = new QuickActionGridAdapter(Activity, BindingContext);

			swipeRefreshLayout = _view.FindViewById<SwipeRefreshLayout>(Resource.Id.swipeRefreshLayout);
			swipeRefreshLayout.Refresh += RefreshContent;

			return _view;
        }

        public override void OnResume()
        {
			base.OnResume();

			EnsureViewModelVisible(true);
			EnsureSubscribed();

            // The lookup starts from the root view so that a view outside this fragment's own
            // layout can be found; the icon is hidden while this screen is resumed.
            var searchIcon = _view.RootView.FindViewById<ImageView>(Resource.Id.search_icon);
            if (searchIcon != null)
            {
                searchIcon.Visibility = ViewStates.Invisible;
            }
        }

        public override void OnPause()
        {
			base.OnPause();
			EnsureUnsubscribed();
			EnsureViewModelVisible(false);
		}

        public override void OnStop()
        {
			// Stop repeats the pause cleanup; because the helpers check state first, the second
			// call does nothing.
			EnsureUnsubscribed();
			EnsureViewModelVisible(false);
			base.OnStop();
		}

		public override void OnDestroy()
        {
			EnsureUnsubscribed();
			EnsureViewModelVisible(false);
			// Only destroy clears the view model's own message subscriptions; pause and stop leave
			// them in place for a later resume.
			EnsureViewModelUnsubscribed();

			if (_gridView != null)
            {
				_gridView = null;
			}

			base.OnDestroy();
		}

        public override void OnStart()
        {
			// Start marks the view model visible and resume sets it again, so both paths leave it
			// true.
			EnsureViewModelVisible(true);
			base.OnStart();
		}

        private void RefreshContent(object sender, System.EventArgs args)
        {
            this.ViewModel.ReloadCommand.Execute();
        }

        void EnsureSubscribed()
        {
			if (this._tokenServerError == null)
            {
				// Delivery is on the main UI thread, so the handler can touch views; the returned
				// token must be kept and disposed to end the subscription.
				this._tokenServerError = Mvx.Resolve<IMvxMessenger>().SubscribeOnMainThread<ServerErrorMessage>(ServerError);
			}
		}

        void EnsureUnsubscribed()
        {
			if (this._tokenServerError != null)
            {
				this._tokenServerError.Dispose();
				this._tokenServerError = null;
			}
		}

        void EnsureViewModelUnsubscribed()
        {
			if (this.ViewModel != null)
            {
				this.ViewModel.EnsureMessageSubscriptionsRemoved();
			}
		}

        void EnsureViewModelVisible(bool isVisible)
        {
			if (this.ViewModel != null)
            {
				this.ViewModel.IsVisible = isVisible;
			}
		}

        /// <summary>
        /// async void because it is a messenger callback: the messenger does not await it.
        /// </summary>
        private async void ServerError(ServerErrorMessage obj)
        {
            await ViewModel.ShowGenericServerErrorMessage();
        }
    }
}
