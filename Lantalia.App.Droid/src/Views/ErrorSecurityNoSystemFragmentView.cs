/*
 * Shows the security error screen for a location without a system, as a fragment. OnCreateView
 * inflates a bound layout, sets the security-specific link URLs and lets the base class apply text
 * and fonts, then labels the install and more-information buttons from the view model. OnStart
 * traces the view, and OnResume hides the window's logo if one is present.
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
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Droid.Services;

namespace Lantalia.App.Droid.Views
{
	[Activity(ScreenOrientation = ScreenOrientation.Portrait)]
  [Register("lantalia.app.droid.views.ErrorSecurityNoSystemFragmentView")]
  public class ErrorSecurityNoSystemFragmentView : ErrorSystemBaseFragmentView
  {
    public ErrorSecurityNoSystemViewModel ViewModel
    {
      // The `as` cast returns null when the bound view model has another type.
      get { return base.ViewModel as ErrorSecurityNoSystemViewModel; }
    }

    public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
      base.OnCreateView(inflater, container, savedInstanceState);

      View view = this.BindingInflate(Resource.Layout.error_security_no_system, null);

      SetupTextAndFont(view);

      var buttonInstallSys = view.FindViewById<Button>(Resource.Id.buttonInstallSystem);
      var buttonMoreInfo = view.FindViewById<Button>(Resource.Id.buttonMoreInformation);

      // Labels are copied once, after SetupTextAndFont, so values from the view model override
      // anything the base set on these buttons.
      buttonInstallSys.Text = ViewModel.InstallSystemButtonText;
      buttonMoreInfo.Text = ViewModel.MoreInformationButtonText;


      return view;
    }

    public override void SetupTextAndFont(View view)
    {
      // These two values differ from the ones the comfort screens use, so the base builds its
      // links from security-specific targets.
      SupportLinkButtonUrl = "international.support-portal.example";
      MarketingLinkButtonUrl = "getconnected.vendor.example";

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

      // The lookup uses the root view so it can find a logo outside this fragment's layout;
      // nothing is done when the id is absent.
      ImageView logo = (ImageView)View.RootView.FindViewById(Resource.Id.imageViewLogo);
      if (logo != null)
      {
        logo.Visibility = ViewStates.Invisible;
      }
    }
  }
}
