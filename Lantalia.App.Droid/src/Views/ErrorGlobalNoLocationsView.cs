/*
 * Activity that shows the global error screen for an account with no locations. It sets a plain
 * layout, traces the view on start and stop, and keeps the view model's IsVisible flag in step
 * with the foreground state: true from OnResume, false from OnPause.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Droid.Services;

namespace Lantalia.App.Droid.Views
{
	[Activity(ScreenOrientation = ScreenOrientation.Portrait)]
  public class ErrorGlobalNoLocationsView : MvxActivity
  {
    protected override void OnCreate(Bundle bundle)
    {
      base.OnCreate(bundle);

      // SetContentView is used rather than a binding inflate, so this layout gets no bindings from
      // the activity itself.
      SetContentView(Resource.Layout.error_global_no_locations);
    }

    protected override void OnStart()
    {
      base.OnStart();
			LoggerHelper.TraceView();
		}

    protected override void OnStop()
    {
      base.OnStop();
			LoggerHelper.TraceView();
		}

    protected override void OnResume()
    {
      base.OnResume();
      // The pattern match skips the flag when the view model is null or not a BaseViewModel.
      if (ViewModel is BaseViewModel viewModel)
      {
        viewModel.IsVisible = true;
      }
    }

    protected override void OnPause()
    {
      base.OnPause();
      if (ViewModel is BaseViewModel viewModel)
      {
        viewModel.IsVisible = false;
      }
    }
  }
}
