/*
 * Shows the comfort error screen for a missing thermostat, as a fragment. OnCreateView inflates a
 * bound layout and sets fonts directly through the resolved font service: semi-bold for the
 * header, regular for the explanation and the installation button. OnStart traces the view, and
 * OnResume hides the window's logo if one exists.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Platform;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Droid.Services;

namespace Lantalia.App.Droid.Views
{
	[Activity(ScreenOrientation = ScreenOrientation.Portrait)]
  [Register("lantalia.app.droid.views.ErrorComfortNoThermostatFragmentView")]
  public class ErrorComfortNoThermostatFragmentView : BaseLocationFragmentView
  {
    public ErrorComfortNoThermostatViewModel ViewModel
    {
      get { return base.ViewModel as ErrorComfortNoThermostatViewModel; }
    }

    public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
      base.OnCreateView(inflater, container, savedInstanceState);

      View view = this.BindingInflate(Resource.Layout.error_comfort_no_thermostat, null);

      // The font service is resolved on each call to OnCreateView and is used only inside it.
      IFontService fontService = Mvx.Resolve<IFontService>();
      fontService.SetFont(view.FindViewById<TextView>(Resource.Id.textViewHeader), fontService.SemiBoldFont);
      fontService.SetFont(view.FindViewById<TextView>(Resource.Id.textViewExplanation), fontService.RegularFont);

      // The button gets only a font here; its text and any action must come from the bound layout.
      var button = view.FindViewById<Button>(Resource.Id.buttonInstallation);
      fontService.SetFont(button, fontService.RegularFont);

      return view;
    }

    public override void OnStart()
    {
      base.OnStart();
      LoggerHelper.TraceView();
    }

    public override void OnResume()
    {
			base.OnResume();

      // Starts from the root view because the logo may lie outside this fragment's layout; nothing
      // happens when no view with that id exists.
      ImageView logo = (ImageView)View.RootView.FindViewById(Resource.Id.imageViewLogo);
      if (logo != null)
      {
        logo.Visibility = ViewStates.Invisible;
      }
    }
  }
}
