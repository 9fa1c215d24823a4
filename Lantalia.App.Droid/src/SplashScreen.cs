/*
 * Launcher splash activity, locked to portrait and kept out of the back stack, that hands startup
 * to the MvvmCross splash base class.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using MvvmCross.Droid.Views;
using Lantalia.App.Core.Helpers;

namespace Lantalia.App.Droid
{
	[Activity(
		Label = "@string/appname",
		MainLauncher = true,
		LaunchMode = LaunchMode.Standard,
		NoHistory = true,
		ScreenOrientation = ScreenOrientation.Portrait)]
	public class SplashScreen : MvxSplashScreenActivity
	{
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			// Launched from the launcher while other activities sit below it in the task, it
			// finishes at once so the activity beneath is shown instead.
			if (!IsTaskRoot)
			{
				var intent = Intent;
				var action = intent.Action;

				if (intent.HasCategory(Android.Content.Intent.CategoryLauncher) && action != null && action.Equals(Android.Content.Intent.ActionMain))
				{
					LoggerHelper.Trace("Main Activity is not the root.  Finishing Main Activity instead of launching.");

					//May never reach OnResume() since ActionMain is in early life-cycle
					Finish();
					return;
				}
			}
		}
	}
}
