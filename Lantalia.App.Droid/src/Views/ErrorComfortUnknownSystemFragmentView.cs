/*
 * Shows the comfort error screen for an unknown system, as a fragment. OnCreateView inflates a
 * bound layout and sets fonts through the resolved font service: semi-bold for the header, regular
 * for the explanation and the installation button. OnStart traces the view, and OnResume hides the
 * window's logo if one is present.
 */
using Android.App;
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
  [Register("lantalia.app.droid.views.ErrorComfortUnknownSystemFragmentView")]
  public class ErrorComfortUnknownSystemFragmentView : BaseLocationFragmentView
  {
    public ErrorComfortUnknownSystemViewModel ViewModel
    {
      // The `as` cast yields null when the bound view model has another type.
      get { return base.ViewModel as ErrorComfortUnknownSystemViewModel; }
    }

    public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
      base.OnCreateView(inflater, container, savedInstanceState);

      View view = this.BindingInflate(Resource.Layout.error_comfort_unknown_system, null);

      // Fonts are set by hand because this class derives from BaseLocationFragmentView, not the
      // error base class that provides SetupTextAndFont.
      IFontService fontService = Mvx.Resolve<IFontService>();
      fontService.SetFont(view.FindViewById<TextView>(Resource.Id.textViewHeader), fontService.SemiBoldFont);
      fontService.SetFont(view.FindViewById<TextView>(Resource.Id.textViewExplanation), fontService.RegularFont);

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

      // The search begins at the root view so it can reach a logo outside this fragment; the null
      // check skips windows that lack one.
      ImageView logo = (ImageView)View.RootView.FindViewById(Resource.Id.imageViewLogo);
      if (logo != null)
      {
        logo.Visibility = ViewStates.Invisible;
      }
    }
  }
}
