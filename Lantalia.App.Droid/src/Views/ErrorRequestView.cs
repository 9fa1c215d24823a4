/*
 * Activity for the blocked-request error screen. It shows the error layout, gives the logout
 * button a localised accessibility description, reports start and stop to analytics through
 * GoogleAnalyticsHelper, and ignores the Back key.
 */
using Lantalia.App.Core.ViewModels;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using Lantalia.App.Core.Helpers;
using Std = System;
using Lantalia.App.Droid.Helpers;
using MvvmCross.Droid.Views;
using Jallavik.Localisation;

namespace Lantalia.App.Droid.Views
{
	[Activity(ScreenOrientation = ScreenOrientation.Portrait)]
	public class ErrorRequestView : MvxActivity
	{
		public ErrorRequestView()
		{
		}

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			SetContentView(Resource.Layout.view_errorblocked);

            var logoutBtn = FindViewById<Button>(Resource.Id.logoutBtn);
            // ContentDescription is the text accessibility services read for the button; here it
            // is the localised logout label, lower-cased.
            logoutBtn.ContentDescription = "LeftMenuLogoutCell".Local().ToLower();
		}

		protected override void OnStart()
		{
			base.OnStart();
			GoogleAnalyticsHelper.Instance.StartTracker (this);
		}

		protected override void OnStop()
		{
			base.OnStop();
			GoogleAnalyticsHelper.Instance.StopTracker(this);
		}

		public override void OnBackPressed ()
		{
			//We need to avoid going back to the app since this is an error page.
		}
	}
}
