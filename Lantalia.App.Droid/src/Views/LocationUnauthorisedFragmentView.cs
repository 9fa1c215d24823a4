/*
 * A portrait-locked fragment view that returns the location-unauthorised layout in place of its
 * base view and hides the shared activity header whenever it resumes. The base OnCreateView still
 * runs, but its returned view is discarded.
 */
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Lantalia.App.Core.ViewModels;
using MvvmCross.Binding.Droid.BindingContext;

namespace Lantalia.App.Droid.Views
{
    [Android.App.Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class LocationUnauthorisedFragmentView : BaseLocationFragmentView
    {
        public LocationUnauthorisedFragmentView()
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var ignored = base.OnCreateView(inflater, container, savedInstanceState);
            // BindingInflate ties the layout's bindings to this fragment's data context, which a
            // plain inflater would not do.
            var locationUnauthorisedView = this.BindingInflate(Resource.Layout.view_locationunauthorised, null);
            return locationUnauthorisedView;
        }

        public override void OnResume()
        {
            // The header is hidden before base.OnResume, the reverse of the order in
            // ErrorNoGatewaysOrZonesFragmentView.
            var header = View.RootView.FindViewById<RelativeLayout>(Resource.Id.main_header);
            // The header lives outside this fragment, so it is looked up from the root view; when
            // it is absent nothing is hidden.
            if (header != null)
                header.Visibility = ViewStates.Invisible;

            base.OnResume();
        }
    }
}
