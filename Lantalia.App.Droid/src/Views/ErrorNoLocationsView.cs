/*
 * A portrait-locked activity that shows a fixed no-locations error layout and reports itself to
 * the analytics helper only while it is visible. It holds no state and runs no logic beyond
 * setting that layout.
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
using MvvmCross.Droid.Views;

namespace Lantalia.App.Droid.Views
{
	[Activity(ScreenOrientation = ScreenOrientation.Portrait)]
	public class ErrorNoLocationsView : MvxActivity
	{
		public ErrorNoLocationsView()
		{
		}

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			// The layout is a plain resource; nothing in this class reads or changes its views.
			SetContentView(Resource.Layout.view_errornolocations);
		}

		protected override void OnStart()
		{
			base.OnStart();
			// Every StartTracker in OnStart is paired with StopTracker in OnStop.
			GoogleAnalyticsHelper.Instance.StartTracker (this);
		}

		protected override void OnStop()
		{
			// The base stop runs before the tracker stops, matching the order used in OnStart.
			base.OnStop();
			GoogleAnalyticsHelper.Instance.StopTracker(this);
		}
	}
}
