/*
 * Shows the comfort error screen for a location without a system, as a fragment. OnCreateView
 * inflates a bound layout, sets the two link URLs and lets the base class apply text and fonts,
 * then copies two button labels from the view model. OnStart traces the view, and OnResume hides a
 * logo that may sit elsewhere in the window.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.Services;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Droid.Services;
using Xamarin.Essentials;

namespace Lantalia.App.Droid.Views
{
	[Activity(ScreenOrientation = ScreenOrientation.Portrait)]
  [Register("lantalia.app.droid.views.ErrorComfortNoSystemFragmentView")]
  public class ErrorComfortNoSystemFragmentView : ErrorSystemBaseFragmentView
  {
    /// <summary>
    /// Typed view of the base view model; the `as` cast returns null when the bound view model is
    /// of another type.
    /// </summary>
    public ErrorComfortNoSystemViewModel ViewModel
    {
      get { return base.ViewModel as ErrorComfortNoSystemViewModel; }
    }

    public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
      base.OnCreateView(inflater, container, savedInstanceState);

      View view = this.BindingInflate(Resource.Layout.error_comfort_no_system, null);

      // Runs before the button lookups, so the base text and font setup is done before the
      // view-model labels are applied.
      SetupTextAndFont(view);

      var buttonInstallSys = view.FindViewById<Button>(Resource.Id.buttonInstallSystem);
      var buttonMoreInfo = view.FindViewById<Button>(Resource.Id.buttonMoreInformation);

      // Labels are copied once at creation, so later changes to these view-model properties do not
      // reach the buttons.
      buttonInstallSys.Text = ViewModel.InstallSystemButtonText;
      buttonMoreInfo.Text = ViewModel.MoreInformationButtonText;

      return view;
    }

    /// <summary>
    /// Both URL properties are assigned before the base call, so they already hold this screen's
    /// values when the base method runs.
    /// </summary>
    public override void SetupTextAndFont(View view)
    {
      SupportLinkButtonUrl = "www.support-portal.example";
      MarketingLinkButtonUrl = "info.support-portal.example";

      base.SetupTextAndFont(view);
    }

    public override void OnStart()
    {
      base.OnStart();

			LoggerHelper.TraceView();
    }

    public override void OnResume()
    {
			base.OnResume();

      // The lookup starts at the root view, so it can find a logo outside this fragment's own
      // layout; the null check covers windows without one.
      ImageView logo = (ImageView)View.RootView.FindViewById(Resource.Id.imageViewLogo);
      if (logo != null)
      {
        logo.Visibility = ViewStates.Invisible;
      }
    }
  }
}
