/*
 * Shows the error screen for a location that has neither a comfort nor a security system, as a
 * fragment. OnCreateView inflates a bound layout, then SetupTextAndFont sets the two link URLs
 * before handing off to the base class. OnResume hides the window's logo and marks the view model
 * visible, and OnPause clears that mark.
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

namespace Lantalia.App.Droid.Views
{
	[Activity(ScreenOrientation = ScreenOrientation.Portrait)]
  [Register("lantalia.app.droid.views.ErrorLocationNoComfortOrSecuritySystemFragmentView")]
  public class ErrorLocationNoComfortOrSecuritySystemFragmentView : ErrorSystemBaseFragmentView
  {
    public ErrorLocationNoComfortOrSecuritySystemViewModel ViewModel
    {
      get { return base.ViewModel as ErrorLocationNoComfortOrSecuritySystemViewModel; }
    }

    public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
      base.OnCreateView(inflater, container, savedInstanceState);

      // Unlike the comfort and security screens, no button labels are copied here; the layout and
      // base setup supply all the text.
      View view = this.BindingInflate(Resource.Layout.error_no_locations_comfort_or_security, null);

      SetupTextAndFont(view);

      return view;
    }

    /// <summary>
    /// URLs are assigned before the base call so they are already in place when the base method
    /// runs.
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

      ImageView logo = (ImageView)View.RootView.FindViewById(Resource.Id.imageViewLogo);
      if (logo != null)
      {
        logo.Visibility = ViewStates.Invisible;
      }

      // Guarded because the typed property is null when the bound view model is of another type.
      if (ViewModel != null)
      {
        ViewModel.IsVisible = true;
      }
    }

    public override void OnPause()
    {
			base.OnPause();

      // Clears the flag set in OnResume, so IsVisible is true only while the fragment is resumed.
      if (ViewModel != null)
      {
        ViewModel.IsVisible = false;
      }
    }
  }
}
