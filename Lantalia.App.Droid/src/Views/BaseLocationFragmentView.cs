/*
 * Base fragment that builds no view of its own, since OnCreateView returns null. It keeps a
 * BaseViewModel's IsVisible flag true between resume and pause.
 */
using MvvmCross.Droid.Support.V4;
using Android.Views;
using Android.OS;
using Android.Media;
using Lantalia.App.Core.ViewModels;

namespace Lantalia.App.Droid.Views
{
    public class BaseLocationFragmentView : MvxFragment
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            return null;
        }

        public override void OnResume()
        {
            base.OnResume();
            // The type pattern skips view models that are not BaseViewModel, null included.
            if (ViewModel as BaseViewModel is BaseViewModel viewModel)
            {
                viewModel.IsVisible = true;
            }
        }
        public override void OnPause()
        {
            base.OnPause();
            if (ViewModel as BaseViewModel is BaseViewModel viewModel)
            {
                viewModel.IsVisible = false;
            }
        }
    }
}
