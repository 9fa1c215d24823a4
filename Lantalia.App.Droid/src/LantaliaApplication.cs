/*
 * Application object that records activity lifecycle state, logs unhandled and unobserved
 * exceptions, and reacts to connectivity changes for the rest of the app. A shared counter of
 * started activities starts or stops the security session shutdown timer as the app leaves or
 * returns to the foreground. Network monitoring is driven by messenger messages, so SetupMessenger
 * must run before any register message is published. The counter, the last lifecycle state and the
 * instance returned by GetInstance are static and shared app-wide.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using LocalyticsXamarin.Android;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using Plugin.CurrentActivity;
using Lantalia.App.Core;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Services;
using Lantalia.App.Core.ViewModels;
using Xamarin.Essentials;
using ExternalConfigurations;

namespace Lantalia.App.Droid
{
	/// <summary>
	/// Lantalia Application class
	/// This class manages the lifecycle of the application and also allow us to share behaviors in an application-wide scope.
	/// Class must run SetUpLocalyticsStatus() in order to initialize the LocalyticsService
	/// </summary>
	[Application(Icon = "@mipmap/icon",
				 RoundIcon = "@mipmap/icon_round",
				 Name = "lantalia.app.droid.LantaliaApplication")]
	public class LantaliaApplication : Application, Application.IActivityLifecycleCallbacks
	{
		const string TAG = "LantaliaApplications";
		/// <summary>
		/// Holds the most recent activity callback across all activities; only the Stop value is
		/// read, in OnTrimMemory.
		/// </summary>
		private enum ApplicationLifeCycle
		{
			Create,
			Start,
			Resume,
			Pause,
			Stop,
			Destroy
		}
		/// <summary>
		/// Becomes true only when memory is trimmed while the last callback was Stop, and is reset
		/// to false whenever an activity is created or destroyed.
		/// </summary>
		public static bool WasInBackground { get; set; }
		public bool IsPortrait { get; set; } = true;

		/// <summary>
		/// Number of activities currently between OnActivityStarted and OnActivityStopped; zero
		/// means none is visible.
		/// </summary>
		static int _stateCounter;
		/// <summary>
		/// Set in OnCreate, so GetInstance returns null if it is called before then.
		/// </summary>
		static LantaliaApplication _singleton;

		static ApplicationLifeCycle _lifeCycleState;

		private IMvxMessenger _mvxMessenger;
		/// <summary>
		/// MvvmCross messenger subscriptions last only while their token is referenced, so the
		/// tokens are kept in fields.
		/// </summary>
		private MvxSubscriptionToken _regNetworkReciverToken;
		private MvxSubscriptionToken _unregNetworkReciverToken;

		public LantaliaApplication(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
			WasInBackground = false;

			// Registers this object for every activity's lifecycle callbacks, which drive the
			// counter and state fields below.
			RegisterActivityLifecycleCallbacks(this);
		}

		public static LantaliaApplication GetInstance()
		{
			return _singleton;
		}

		public override void OnCreate()
		{
			base.OnCreate();

			// ExceptionObject may not be an Exception, in which case the cast yields null and
			// nothing is logged.
			AppDomain.CurrentDomain.UnhandledException += (s, e) => OnUnhandledExceptionThrown(e.ExceptionObject as Exception, handled: false, isTerminating: e.IsTerminating);
			// The Android path supplies no terminating flag, so its log entry leaves that part
			// out.
			AndroidEnvironment.UnhandledExceptionRaiser += (s, e) => OnUnhandledExceptionThrown(e.Exception, handled: e.Handled);
			TaskScheduler.UnobservedTaskException += (s, e) => OnUnobservedExceptionThrown(e.Exception, e.Observed);

			CrossCurrentActivity.Current.Init(this);

			SharedConfig.Platform = PlatformType.Mobile;

			_stateCounter = 0;
			_singleton = this;

			CrossCurrentActivity.Current.Init(this);
			LocalyticsXamarin.Android.Localytics.AutoIntegrate(this);
		}

		public void SetupMessenger()
		{
			// Stores the messenger for the register and unregister handlers, which both use it.
			_mvxMessenger = Mvx.Resolve<IMvxMessenger>();
			_regNetworkReciverToken = _mvxMessenger.Subscribe<RegisterNetworkReceiverMessage>(RegisterNetworkStateReceiverIfRequired);
		}

		/// <summary>
		/// Method that initialize the LocalyticsService to track the user navigation
		/// </summary>
		public void SetUpLocalyticsStatus()
		{
			var _trackingServices = Mvx.Resolve<ITrackingServicesWrapper>();
			var _settings = Mvx.Resolve<ISettings>();
			// Passes the stored analytics setting to the tracking service.
			_trackingServices.SetLocalyticsStatus(_settings.AnalyticsStatus);
		}

		public void OnActivityCreated(Activity activity, Bundle savedInstanceState)
		{
			WasInBackground = false;
			_lifeCycleState = ApplicationLifeCycle.Create;
		}

		public void OnActivityDestroyed(Activity activity)
		{
			WasInBackground = false;
			_lifeCycleState = ApplicationLifeCycle.Destroy;
		}

		public void OnActivityPaused(Activity activity)
		{
			_lifeCycleState = ApplicationLifeCycle.Pause;
		}

		public void OnActivityResumed(Activity activity)
		{
			_lifeCycleState = ApplicationLifeCycle.Resume;
		}

		public void OnActivitySaveInstanceState(Activity activity, Bundle outState)
		{
		}

		public void OnActivityStarted(Activity activity)
		{
			_lifeCycleState = ApplicationLifeCycle.Start;
			// Android starts the next activity before stopping the previous one, so moving between
			// screens takes the counter from 1 to 2 and back, never to 0.
			_stateCounter++;

			//session security
			if (_stateCounter == 1)
			{
				// Only the transition from 0 to 1, coming back from the background, stops the
				// shutdown timer.
				SecuritySessionManagerService.Instance.StopShutDownTimer();
			}
		}

		public void OnActivityStopped(Activity activity)
		{
			_lifeCycleState = ApplicationLifeCycle.Stop;
			_stateCounter--;

			//session security
			if (_stateCounter == 0)
			{
				// Example: A started (1), B started (2), A stopped (1), B stopped (0); only that
				// last stop starts the timer.
				SecuritySessionManagerService.Instance.StartShutDownTimer();
			}

		}

		public override void OnTrimMemory([GeneratedEnum] TrimMemory level)
		{
			// Memory trimming reaching the app after an activity stop is taken as the app having
			// gone to the background.
			if (_lifeCycleState == ApplicationLifeCycle.Stop)
				WasInBackground = true;

			base.OnTrimMemory(level);
		}

		public void StartCameraCaptureService(string capturingCameraSerialId)
		{
			var intent = new Intent(this, typeof(CameraCaptureForegroundService));

			// The service receives start and stop as actions on the same intent type; the serial
			// id travels as an extra.
			intent.SetAction("Lantalia.App.CameraCaptureForegroundService.action.START_SERVICE");

			intent.PutExtra("CapturingCameraSerialId", capturingCameraSerialId);

			StartService(intent);
		}

		public void StopCameraCaptureService()
		{
			var intent = new Intent(this, typeof(CameraCaptureForegroundService));

			intent.SetAction("Lantalia.App.CameraCaptureForegroundService.action.STOP_SERVICE");

			// The stop request is delivered with StartService too, as an intent carrying the stop
			// action.
			StartService(intent);
		}
		void RegisterNetworkStateReceiverIfRequired(RegisterNetworkReceiverMessage registerNetworkReceiverMessage)
		{
			// Do not check for network status in demo mode.
			if (registerNetworkReceiverMessage.IsDemoMode)
			{
				Connectivity.ConnectivityChanged -= HandleInternetConnectionDisplay;
				UnregisterNetworkStateReceiverIfRequired(null);
			}
			else
			{
				// Removed first, so repeated messages keep a single handler that unregistering removes.
				Connectivity.ConnectivityChanged -= HandleInternetConnectionDisplay;
				Connectivity.ConnectivityChanged += HandleInternetConnectionDisplay;
				// Each non-demo register message subscribes again and stores the newest token in
				// the field.
				_unregNetworkReciverToken = _mvxMessenger.Subscribe<UnRegsiterNetworkReceiverMessage>(UnregisterNetworkStateReceiverIfRequired);
			}
		}

		/// <summary>
		/// Safe to call repeatedly: removing an absent handler does nothing, and a null token
		/// returns early.
		/// </summary>
		void UnregisterNetworkStateReceiverIfRequired(UnRegsiterNetworkReceiverMessage unregsiterNetworkReceiverMessage)
		{
			Connectivity.ConnectivityChanged -= HandleInternetConnectionDisplay;

			if (_unregNetworkReciverToken == null)
				return;

			_mvxMessenger.Unsubscribe<UnRegsiterNetworkReceiverMessage>(_unregNetworkReciverToken);
			_unregNetworkReciverToken = null;
		}

		/// <summary>
		/// Logs every change, then acts only on two access levels; any other level, such as
		/// local-only access, changes nothing.
		/// </summary>
		void HandleInternetConnectionDisplay(object sender, Xamarin.Essentials.ConnectivityChangedEventArgs e)
		{
			var level = e.NetworkAccess;
			var profiles = e.ConnectionProfiles.ToList();

			// An empty profile list is logged as "None" instead of an empty string.
			LoggerHelper.Trace($"{Class.Name} Reported connectivity status is {level}. Available profiles list: {(profiles.Count == 0 ? "None" : String.Join(", ", profiles))}");

			if (level == NetworkAccess.None)
			{
				// The flag lets the no-connection screen appear later if the app is not visible
				// right now.
				ErrorGlobalNoInternetConnectionViewModel.WillShowAsSoonAsAppIsVisible = true;
				Mvx.Resolve<IMvxMessenger>().Publish(new NoNetworkConnectionMessage(this));
			}
			else if (level == NetworkAccess.Internet)
			{
				ErrorGlobalNoInternetConnectionViewModel.WillShowAsSoonAsAppIsVisible = false;

				// Only notify Network Service ONLY when there is No Internet available. 
				// Don't notify when Internet access is available. This can result in a race where the ModalDisplay is dismissed faster in
				// the background than from the foreground by the user. If it is transitioning from None modes to Internet access level then 
				// notify only if error modal is present.
				var errorViewModel = (ErrorGlobalNoInternetConnectionViewModel.IsAboutToBeVisible || ErrorGlobalNoInternetConnectionViewModel.IsVisible);

				// Publishes the recovery message only while the error screen is showing or about
				// to show.
				if (errorViewModel)
					Mvx.Resolve<IMvxMessenger>().Publish(new NetworkConnectionIsUpMessage(this));
			}
		}
		bool HasCredentials()
		{
			var localDataStore = Mvx.Resolve<Jallavik.LocalDataStore.ILocalDataStore>();
			// Answers whether the local data store holds OAuth credentials.
			return localDataStore.HasCredentialsOAuth();
		}

		void OnUnhandledExceptionThrown(Exception exception, bool handled, bool? isTerminating = null)
		{
			if (exception != null)
			{
				// Example output: "Unhandled exception thrown (handled => False, is terminating =>
				// True)"; without a terminating value the entry ends after the handled part.
				var log = $"Unhandled exception thrown (handled => {handled}" + 
					(isTerminating.HasValue ? $", is terminating => {isTerminating})" : ")");

				LoggerHelper.Fatal(log, exception);
			}
		}

		void OnUnobservedExceptionThrown(Exception exception, bool isObserved)
		{
			if (exception != null)
			{
				// Null exceptions are skipped; otherwise the exception is logged as fatal together
				// with its observed flag.
				LoggerHelper.Fatal($"Unobserved exception thrown (is observed => {isObserved})", exception);
			}
		}

	}
}
