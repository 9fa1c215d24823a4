/*
 * A fragment activity that pages through room view models in a BindableViewPager. OnCreate
 * subscribes to hud messages that show or dismiss a progress dialog and registers one dialog
 * fragment host for the temperature and hot water view models. It then restores the view model
 * from the bundle, rebuilds the rooms from the room list in Android settings if none came back,
 * and moves the pager to the saved index. OnResume and OnPause restore and save the view model and
 * set its IsVisible flag; OnDestroy drops subscriptions, unregisters the host and closes the
 * dialog.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.OS;
using AndroidX.ViewPager.Widget;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Services;
using Lantalia.App.Core.Services.Config;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Droid.Controls;
using Lantalia.App.Droid.Persistence;
using Lantalia.App.Droid.Presenters;
using Lantalia.App.Droid.Services;

namespace Lantalia.App.Droid.Views
{
	[Activity(ScreenOrientation = ScreenOrientation.Portrait, NoHistory = false)]
	public class RoomListView : MvvmCross.Droid.Support.V4.MvxFragmentActivity
	{
		private MvxSubscriptionToken _token;

		/// <summary>
		/// At most one dialog exists; it is nulled on close, so repeated show messages never stack
		/// dialogs.
		/// </summary>
		private ProgressDialog _progressDialog;
		private MvxSubscriptionToken _displayHudSubscriptionToken;

		public RoomListViewModel ViewModel
		{
			get { return base.ViewModel as RoomListViewModel; }
        }

        private IMvxMessenger _mvxMessenger;
		private ILocationSettings _locationSettings;

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			_mvxMessenger = Mvx.Resolve<IMvxMessenger>();
			// Main-thread delivery is needed because ManageHud touches a dialog; the token is kept
			// so OnDestroy can unsubscribe.
			_displayHudSubscriptionToken = _mvxMessenger.SubscribeOnMainThread<DisplayHudMessage>(ManageHud);

			_locationSettings = Mvx.Resolve<ILocationSettings>();
			// Link to layout XML
			SetContentView(Resource.Layout.roomlistview);

			//Must be called before adding any fragment
			RegisterDialogFragments();

			Persistence.RoomListViewModelStore.Restore(ViewModel, bundle);
			// Create ViewPager only when we have data from ViewModel.
			var settings = AndroidSettingsHelper<RoomListState>.Settings;
			if (ViewModel.Rooms == null || ViewModel.Rooms.Count == 0)
			{
				if (settings.RoomList != null && settings.RoomList.Count > 0)
				{
					// The settings fallback runs only when the restored view model has no rooms,
					// and each saved RoomListState becomes a new ZoneViewModel.
					ViewModel.Rooms = settings.RoomList.Select(state => new ZoneViewModel(state)).ToList();
					//also restore position
					if (settings.Index < ViewModel.Rooms.Count)
					{
						// The saved index is taken only when it is below the room count; for
						// example, index 3 with 3 rooms is ignored and ViewModel.Index keeps its
						// value.
						ViewModel.Index = settings.Index;
					}
				}
			}

			var viewPager = FindViewById<BindableViewPager>(Resource.Id.roomListPager);
			viewPager.SetOnPageChangeListener(new RoomPageChangeListener(ViewModel));

			// The pager moves with smooth scrolling only when rooms exist and Index is below their
			// count.
			if (ViewModel.Rooms != null && ViewModel.Index < ViewModel.Rooms.Count)
			{
				viewPager.SetCurrentItem(ViewModel.Index, true);
			}
			
			// When the configured user id is the string "0", the view model's credentials test
			// runs after the pager is set up.
			if(Mvx.Resolve<ICoreConfigSettingsService>().UserId == "0")
				ViewModel.AndroidAuthCredentialsTest();
		}

		void RegisterDialogFragments()
		{
			var presenter = Mvx.Resolve<IFragmentPresenter>();
			// The host is created once and reused if registration runs again; OnDestroy
			// unregisters this same instance.
			_dialogFragmentHost = _dialogFragmentHost ?? new MvxDialogFragmentHost(this,
				SupportFragmentManager);
			presenter.Register(typeof(SetTemperatureViewModel), _dialogFragmentHost);
			presenter.Register(typeof(SetHotWaterViewModel), _dialogFragmentHost);
		}

		protected override void OnResume()
		{
			base.OnResume();
		 
            // Only restore if ViewPager have no data.
			Persistence.RoomListViewModelStore.Restore(ViewModel); 

			// IsVisible is true only between this restore and the save in OnPause, which clears
			// the flag first.
			ViewModel.IsVisible = true;
		}

		protected override void OnPause()
		{
			base.OnPause();

			ViewModel.IsVisible = false;

			Persistence.RoomListViewModelStore.Save(ViewModel);
		}

		protected override void OnDestroy()
		{
			// View model subscriptions and the fragment host are removed before base.OnDestroy;
			// the dialog is closed after it, so it cannot outlive the activity when no hide
			// message came.
			ViewModel.EnsureMessageSubscriptionsRemoved();
			if (_dialogFragmentHost != null)
			{
				Mvx.Resolve<IFragmentPresenter>().Unregister(_dialogFragmentHost);
			}
			base.OnDestroy();
			CloseProgressDialog();

			if (_displayHudSubscriptionToken != null)
			{
				// The token is nulled after unsubscribing, so a repeated call skips this step.
				_mvxMessenger.Unsubscribe<DisplayHudMessage>(_displayHudSubscriptionToken);
				_displayHudSubscriptionToken = null;
			}
		}
		protected override void OnStart()
		{
			base.OnStart();
        }

		protected override void OnStop()
		{
			base.OnStop();
        }

        public override void OnBackPressed()
		{
			ViewModel.CloseView();
			base.OnBackPressed();
		}

		private void ManageHud(DisplayHudMessage obj)
		{
			if (obj.IsHudDisplayed)
			{
                ShowProgressDialog();
            }
			else
			{
				CloseProgressDialog();
			}
		}

		private void CloseProgressDialog()
		{
			if (_progressDialog != null)
			{
				_progressDialog.Dismiss();
                _progressDialog.Dispose();
				_progressDialog = null;
			}
		}

		private void ShowProgressDialog()
		{
			if (_progressDialog == null)
			{
				// Shown with an empty title, a localised message and indeterminate progress.
				_progressDialog = ProgressDialog.Show(this, string.Empty,Jallavik.Localisation.LanguageExtensions.Local("GenericProcessing"), true);
			}
		}

		private MvxDialogFragmentHost _dialogFragmentHost;
	}
}
