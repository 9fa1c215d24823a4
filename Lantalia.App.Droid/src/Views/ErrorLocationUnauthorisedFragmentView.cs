/*
 * The location-unauthorised warning, shown as a fragment built on BaseLocationFragmentView. It
 * inflates a bound layout and gives the title a semibold font and the description and support link
 * a regular font. On resume, it hides a left arrow image looked up from the window's root view,
 * then runs the base resume.
 */
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Droid.Services;
using Android.App;

namespace Lantalia.App.Droid.Views
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class ErrorLocationUnauthorisedFragmentView : BaseLocationFragmentView
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = this.BindingInflate(Resource.Layout.WarningLocationUnauthorised, null);

            var fontService = Mvx.Resolve<IFontService>();
            // These lookups search only the freshly inflated fragment layout, not the host
            // activity.
            fontService.SetFont(view.FindViewById<TextView>(Resource.Id.errorTitleText), fontService.SemiBoldFont); 
            fontService.SetFont(view.FindViewById<TextView>(Resource.Id.errorDescriptionTwoText), fontService.RegularFont);
            fontService.SetFont(view.FindViewById<Button>(Resource.Id.supportLinkButton), fontService.RegularFont);

            return view;
        }

        public override void OnResume()
        {
            // The search starts at View.RootView, the top of the window hierarchy, so it can reach
            // views outside this fragment's layout. If no such image exists, nothing is hidden.
            var arrowCloseView = View.RootView.FindViewById<ImageView>(Resource.Id.leftArrowImage);
            if(arrowCloseView != null)
            {
                arrowCloseView.Visibility = Android.Views.ViewStates.Invisible;
            }
            
            // The arrow is hidden before base.OnResume, so the base resume logic runs with it
            // already invisible.
            base.OnResume();            
        }
    }
}
