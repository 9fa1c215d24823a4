/*
 * Fragment for one zone's detail page, backed by ZoneDetailViewModel. OnCreateView subscribes to
 * temperature gradient messages on the main thread, registers a dialog host for the
 * set-temperature and hot-water view models, and wires the buttons, switch, fonts and gradient
 * bindings. The set-temperature button starts an animation on the parent pager activity, which
 * calls back OnEnlargeAnimationEnd to navigate. Resume and pause toggle the view model's IsVisible
 * flag, and OnDestroy removes the subscriptions and the dialog host registration.
 * MyGestureDetector shows build and device details on a double tap, ignoring repeats for about 500
 * ms.
 */
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Platform;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Droid.Controls;
using Android.Runtime;
using MvvmCross.Platform.Core;
using Lantalia.App.Droid.Presenters;
using Lantalia.App.Droid.Services;
using Fragment = AndroidX.Fragment.App.Fragment;
using MvvmCross.Plugins.Messenger;
using Lantalia.App.Core.Services.Config;
using Lantalia.App.Core.Messages;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Binding.BindingContext;


namespace Lantalia.App.Droid.Views
{
	[Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, NoHistory = false)]
	public class ZoneDetailFragmentView : MvxFragment, IZoneDetailPagerViewAnimationListener
	{
		private IMvxMessenger _mvxMessenger;
		/// <summary>
		/// Kept so OnDestroy can unsubscribe this fragment's handler.
		/// </summary>
		private MvxSubscriptionToken _temperatureGradientChangedMessageToken;

		/// <summary>
		/// May be null, which is why most members check it first.
		/// </summary>
		public new ZoneDetailViewModel ViewModel => base.ViewModel as ZoneDetailViewModel;

		private View _view;
		private MvxDialogFragmentHost _dialogFragmentHost;

		public ZoneDetailFragmentView()
		{
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);

			 _view = this.BindingInflate(Resource.Layout.ZoneDetailFragmentView, null);

			_mvxMessenger = Mvx.Resolve<IMvxMessenger>();
			// Main-thread delivery lets the handler set a bound view model property directly.
			_temperatureGradientChangedMessageToken = _mvxMessenger.SubscribeOnMainThread<TemperatureGradientChangedMessage>(TemperatureGradientChanged);

			RegisterDialogFragments();

      // The credentials test runs only when the configured user id is the string "0".
      if (ViewModel != null && Mvx.Resolve<ICoreConfigSettingsService>().UserId == "0")
      {
        ViewModel.AndroidAuthCredentialsTest();
      }

			_view.FindViewById(Resource.Id.btnSetRoomTemperature).Click += async (sender, args) =>
			{
				// When the check returns false, this fragment becomes the pager's animation
				// listener, so OnEnlargeAnimationEnd fires after the transition, and the cast
				// requires the host activity to be a ZoneDetailPagerView.
				if (ViewModel != null && !await ViewModel.WarnIfSetRoomTemperatureUnavailable())
				{
					var parent = ((ZoneDetailPagerView)Activity);
					parent.AnimationListener = this;
					parent.RunSetTempTransitionAnimation1(true);
				}
			};

			var switchColCircuit = _view.FindViewById<Switch>(Resource.Id.switchColCircuit);
			// Without a view model, the switch keeps its current state.
			switchColCircuit.Checked = ViewModel?.CollHeatingStatus ?? switchColCircuit.Checked;
      // The handler is attached after setting Checked, so the initial assignment does not execute
      // the command.
      switchColCircuit.CheckedChange += (sender, args) =>
      {
          ViewModel?.SetColHeatingStatus.Execute();
      };

			IFontService fontService = Mvx.Resolve<IFontService>();
			fontService.SetFont(_view.FindViewById<TextView>(Resource.Id.zoneDetailModeChangeCaption), fontService.RegularFont);
			fontService.SetFont(_view.FindViewById<TextView>(Resource.Id.zoneDetailModeChange), fontService.RegularFont);
			fontService.SetFont(_view.FindViewById<TextView>(Resource.Id.textView2), fontService.RegularFont);
			fontService.SetFont(_view.FindViewById<TextView>(Resource.Id.zoneDetailSetRoomTemperature), fontService.RegularFont);
			fontService.SetFont(_view.FindViewById<TextView>(Resource.Id.showRoomTemperature), fontService.RegularFont);
			fontService.SetFont(_view.FindViewById<TextView>(Resource.Id.showRoomTargetTemperature), fontService.RegularFont);
			fontService.SetFont(_view.FindViewById<TextView>(Resource.Id.setRoomTemperatureCaption), fontService.RegularFont);

			var temperatureGradientView1 = _view.FindViewById<TemperatureGradientView>(Resource.Id.middleGradientTemperatureList);
			var temperatureGradientView2 = _view.FindViewById<TemperatureGradientView>(Resource.Id.middleGradientTemperatureList2);

			// Both gradient views show the same TargetHeatTemperature through their Temperature1
			// property.
			var bindingset = this.CreateInlineBindingTarget<ZoneDetailViewModel>();

			temperatureGradientView1.Bind(bindingset, v => v.Temperature1, vm => vm.TargetHeatTemperature);
			temperatureGradientView2.Bind(bindingset, v => v.Temperature1, vm => vm.TargetHeatTemperature);
			return _view;
		}

		public override void OnResume()
		{
			base.OnResume();
			// IsVisible is true only between resume and pause.
			if (ViewModel != null)
				ViewModel.IsVisible = true;
		}

		public override void OnPause()
		{
			base.OnPause();
			if (ViewModel != null)
				ViewModel.IsVisible = false;
		}
   
		public override void OnDestroy()
		{
			ViewModel?.EnsureMessageSubscriptionsRemoved();
			if (_dialogFragmentHost != null)
			{
				Mvx.Resolve<IFragmentPresenter>().Unregister(_dialogFragmentHost);
			}
			// This checks for any subscription to the message type, not only this fragment's
			// token.
			if (_mvxMessenger.HasSubscriptionsFor<TemperatureGradientChangedMessage>())
			{
				_mvxMessenger.Unsubscribe<TemperatureGradientChangedMessage>(_temperatureGradientChangedMessageToken);
				_temperatureGradientChangedMessageToken = null;
			}
			base.OnDestroy();
		}

		public override void OnStart()
		{
			base.OnStart();
   }
		
		public override void OnStop()
		{
			base.OnStop();
		}

		public void TemperatureGradientChanged(TemperatureGradientChangedMessage obj)
		{
			// Messages for other rooms are ignored, for example RoomId 5 with DeviceId 7 leaves
			// the target unchanged.
			if (ViewModel !=null && ViewModel.RoomId.Equals(obj.DeviceId))
			ViewModel.TargetHeatTemperature = obj.Temperature1;
		}

		public void OnEnlargeAnimationEnd()
		{
			ViewModel?.NavigateToSetRoomTemperature();
		}
		private void RegisterDialogFragments()
		{
			var presenter = Mvx.Resolve<IFragmentPresenter>();
			// An existing host is reused if OnCreateView runs again.
			_dialogFragmentHost = _dialogFragmentHost ?? new MvxDialogFragmentHost(Activity, ChildFragmentManager);
			presenter.Register(typeof(SetTemperatureViewModel), _dialogFragmentHost);
			presenter.Register(typeof(SetHotWaterViewModel), _dialogFragmentHost);
		}
	}

  /// <summary>
  /// Double-tap listener that shows an alert with version, device and OS details.
  /// </summary>
  public class MyGestureDetector : GestureDetector.SimpleOnGestureListener
  {
    private readonly object lockObject = new object();
    private bool tapped  = false;

    public override bool OnDoubleTapEvent(MotionEvent e)
    {
      // The flag is checked outside the lock and cleared on a continuation after 500 ms, so taps
      // within that window show nothing.
      if (!tapped)
        {
        lock (lockObject) 
        {
            tapped = true;
            var packageInfo = Android.App.Application.Context.PackageManager.GetPackageInfo(
            Android.App.Application.Context.PackageName, 0);            
            var versionCode = AndroidX.Core.Content.PM.PackageInfoCompat.GetLongVersionCode(packageInfo).ToString();
            // For example, VersionName "1.2" with version code 45 gives "1.2(45)".
            var appInfo = string.Format("{0}({1})", packageInfo.VersionName, versionCode);
            var deviceInfo = Android.OS.Build.Model;
            var OSVersion = Android.OS.Build.VERSION.Release;
            var information = Lantalia.App.Core.Helpers.BuildAndDeviceInformationHelper.GetBuildAndDeviceInfo(appInfo, deviceInfo, OSVersion);
            Core.Services.Alert.ShowOk("App Version", information);
            Task.Delay(500).ContinueWith((Task arg1) =>
            {
              tapped = false;
            });
        }
      }
      // Returning false leaves the event unconsumed.
      return false;
    }
  }
}
