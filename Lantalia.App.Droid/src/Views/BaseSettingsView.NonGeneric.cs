/*
 * Non-generic base activity for settings screens that writes a LoggerHelper trace entry when the
 * activity starts and stops, tagged with a fixed path string and the name of the lifecycle event.
 */
using Android.App;
using Android.Content.PM;
using Android.Views;
using Android.Widget;
using MvvmCross.Droid.Views;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.ViewModels;

namespace Lantalia.App.Droid.Views
{
	public abstract class BaseSettingsView : MvxActivity
    {
        protected override void OnStart()
        {
            base.OnStart();
            LoggerHelper.TraceView("/Users/runner/work/1/s/mobile-apps/Lantalia.Mobile/Lantalia.App.Droid/Views/Settings/LocationSettings/BaseSettingsView.cs", "OnStart");
        }

        protected override void OnStop()
        {
            // The stop trace is written before base.OnStop, while the start trace comes after
            // base.OnStart.
            LoggerHelper.TraceView("/Users/runner/work/1/s/mobile-apps/Lantalia.Mobile/Lantalia.App.Droid/Views/Settings/LocationSettings/BaseSettingsView.cs", "OnStop");
            base.OnStop();
        }
    }
}
