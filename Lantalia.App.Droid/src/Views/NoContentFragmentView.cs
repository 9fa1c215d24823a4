/*
 * Fragment that inflates the location loading error layout through MvvmCross binding and sets the
 * view model's IsVisible on resume and pause.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Support.V4;
using Lantalia.App.Core.ViewModels;

namespace Lantalia.App.Droid.Views
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class NoContentFragmentView : MvxFragment
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // The base return value is discarded; the bound layout, inflated without a parent,
            // becomes the fragment's view.
            return this.BindingInflate(Resource.Layout.LocationLoadingErrorView, null);
        }

        public override void OnResume()
        {
            base.OnResume();
            // IsVisible is updated only for view models derived from BaseViewModel.
            if (ViewModel is BaseViewModel viewModel) viewModel.IsVisible = true;
        }

        public override void OnPause()
        {
            base.OnPause();
            if (ViewModel is BaseViewModel viewModel) viewModel.IsVisible = false;
        }
    }
}
