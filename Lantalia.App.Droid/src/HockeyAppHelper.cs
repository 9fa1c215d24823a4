/*
 * Sets up HockeyApp update checks, crash reporting and usage tracking for the app. Setup does its
 * work once per process: a static flag makes later calls return without doing anything, even when
 * they pass a different app id. It registers the update and crash managers, then hooks the
 * Android, AppDomain and task scheduler unhandled exception events so failures are logged, saved
 * or written as traces. StartTracking and StopTracking start and stop usage tracking for the given
 * activity.
 */
using System;
using Android.App;
using Android.Runtime;
using HockeyApp;
using System.Threading.Tasks;
using Java.Lang;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;

namespace Lantalia.App.Droid
{
	public static class HockeyAppHelper
	{
		private static string _appID;
		static bool _CrashHandlerRegistered = false;

		public static void Setup (Activity activity, string appId)
		{
			if (!_CrashHandlerRegistered) {
				// The flag is set before any registration, so if a registration throws, later
				// calls still skip setup.
				_CrashHandlerRegistered = true;

				_appID = appId;
				UpdateManager.Register (activity, appId);

				var listener = new MyCrashManagerListener ();
				CrashManager.Register (activity, _appID, listener);

				//Crash Reporting
				TraceWriter.InitializeConstants ();

				// Xamarin.Android unhandled exceptions
				AndroidEnvironment.UnhandledExceptionRaiser += (sender, args) =>
				{
					Mvx.Trace(MvxTraceLevel.Error, "=======App crashed! Unhandled Exception details: " + args.Exception.Message);

					TraceWriter.WriteTrace(args.Exception);
					// Leaving the exception unhandled lets the Xamarin.Android runtime end
					// the process on it.
					args.Handled = false;
				};

				// Non-Xamarin.Android unhandled exceptions
				AppDomain.CurrentDomain.UnhandledException += (sender, e) => 
				{
					ManagedExceptionHandler.SaveException(e.ExceptionObject);
				};

				// Unobserved Tasks
				TaskScheduler.UnobservedTaskException += (sender, e) => 
				{
					ManagedExceptionHandler.SaveException(e.Exception);
				};

				ExceptionSupport.UncaughtTaskExceptionHandler = TraceWriter.WriteTrace;

				// And another try... w/o Hockey though
				AppDomain.CurrentDomain.UnhandledException += (sender, args) =>
				{
					TraceWriter.WriteTrace(args.ExceptionObject);
				};

				TaskScheduler.UnobservedTaskException += (sender, args) =>
				{
					TraceWriter.WriteTrace(args.Exception);
				};

				// Wire up exception support for cross-platform libraries.
				ExceptionSupport.UncaughtTaskExceptionHandler = TraceWriter.WriteTrace;

			}

		}

		public static void StartTracking (Activity activity)
		{
			Tracking.StartUsage (activity);
			Mvx.Trace ("---- HOCKEY APP STARTING TRACKING ----");
		}

		public static void StopTracking (Activity activity)
		{
			Tracking.StopUsage (activity);
			Mvx.Trace ("---- HOCKEY APP STOPPPED TRACKING ----");
		}
	}

	public class MyCrashManagerListener : CrashManagerListener
	{
		/// <summary>
		/// Returning true sends saved crash reports without asking the user first.
		/// </summary>
		public override bool ShouldAutoUploadCrashes ()
		{
			return true;
		}
	}
}
