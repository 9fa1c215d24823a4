/*
 * Shows the no-locations warning as a fragment whose layout is inflated with MvvmCross bindings.
 * Start is traced, and the bound view model's IsVisible follows resume and pause when that view
 * model is a BaseViewModel.
 */
using Android.Content.PM;
using Android.OS;
using Android.Views;
using MvvmCross;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Support.V4;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.ViewModels;
using Android.App;

namespace Lantalia.App.Droid.Views
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class ErrorGlobalNoLocationsFragmentView : MvxFragment
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // With a null parent, BindingInflate returns the bound layout without attaching it;
            // the fragment host attaches the returned view.
            return this.BindingInflate(Resource.Layout.WarningNoConnectionAvailable, null);
        }

        public override void OnStart()
        {
            base.OnStart();
            LoggerHelper.TraceView();
        }

        public override void OnResume()
        {
            base.OnResume();
            if (ViewModel is BaseViewModel viewModel) viewModel.IsVisible = true;
        }

        public override void OnPause()
        {
            base.OnPause();
            if (ViewModel is BaseViewModel viewModel) viewModel.IsVisible = false;
        }
    }
}
