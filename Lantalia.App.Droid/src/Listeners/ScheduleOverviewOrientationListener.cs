/*
 * Watches device orientation changes and keeps a portrait flag on the application instance. The
 * orientation value passed in is not used; the current screen orientation is read from a helper
 * instead.
 */
using Android.Content;
using Android.Hardware;
using Android.Views;
using MvvmCross.Plugins.Messenger;
using Lantalia.App.Droid.Helpers;
using Lantalia.App.Core.Messages;
using MvvmCross.Platform;

namespace Lantalia.App.Droid.Listeners
{
	public class ScheduleOverviewOrientationListener : OrientationEventListener
	{
		public ScheduleOverviewOrientationListener(Context context) : base(context)
		{ }

		public ScheduleOverviewOrientationListener(Context context, SensorDelay sensor) : base(context, sensor)
		{ }

		public override void OnOrientationChanged(int orientation)
		{
			var screenOrientation = OrientationHelper.GetScreenOrientation();
			var app = LantaliaApplication.GetInstance();
			var messenger = Mvx.Resolve<IMvxMessenger>();

			// Acts only on transitions: portrait to landscape or reverse landscape clears the flag
			// and publishes one message to show the modal, further landscape events do nothing,
			// and returning to portrait only sets the flag.
			if (app.IsPortrait && (screenOrientation == Android.Content.PM.ScreenOrientation.Landscape ||
			   screenOrientation == Android.Content.PM.ScreenOrientation.ReverseLandscape))
			{
				app.IsPortrait = false;
				messenger.Publish<ShowHideModal>(new ShowHideModal(this, showView : true));
			}
			else if (!app.IsPortrait && (screenOrientation == Android.Content.PM.ScreenOrientation.Portrait ||
			   screenOrientation == Android.Content.PM.ScreenOrientation.ReversePortrait))
			{
				app.IsPortrait = true;
			}
		}
	}
}
