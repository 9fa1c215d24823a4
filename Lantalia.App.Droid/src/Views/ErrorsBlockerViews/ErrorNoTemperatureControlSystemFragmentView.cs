/*
 * Fragment that inflates a bound layout, sizes the toolbar grid so each toolbar button gets its
 * own column, and publishes an analytics message on each start. The view model's location settings
 * subscription is created on view creation and on resume, and removed on pause and on destroy. On
 * resume, the quick action menu in the window's view hierarchy is hidden.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Content;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using Jallavik.Localisation;
using Jallavik.Utilities;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Platform;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Droid.Services;
using Lantalia.App.Droid.Views;
using Lantalia.App.Core.Messages;

namespace Lantalia.App.Droid.Views.ErrorsBlockerViews
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class ErrorNoTemperatureControlSystemFragmentView : BaseLocationFragmentView
    {
        /// <summary>
        /// Yields null when the base view model is some other type, so the lifecycle methods below
        /// depend on it being this type.
        /// </summary>
        public ErrorNoTemperatureControlSystemViewModel ViewModel =>
            base.ViewModel as ErrorNoTemperatureControlSystemViewModel;


        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base view is created, but the fragment returns the bound layout instead.
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            var bindingView = this.BindingInflate(Resource.Layout.ErrorNoTemperatureControlSystemFragmentView, null);

            ViewModel.CreateLocationSettingsSubscription();

            var itemGridLayout = bindingView.FindViewById<RelativeLayout>(Resource.Id.toolBarGridView);
            var qaMenu = itemGridLayout.FindViewById<MvxGridView>(Resource.Id.icons_grid);


            // One column per toolbar button puts all the buttons in a single row; for example,
            // four buttons give four columns.
            qaMenu.NumColumns = ViewModel.ToolbarViewModel.ToolbarButtons.Count();
            return bindingView;
        }

        public override void OnStart()
        {
            base.OnStart();
            Mvx.Resolve<IMvxMessenger>().Publish(new AnalyticsTrackViewMessage(this, "NoEvoOpen"));

        }

        public override void OnResume()
        {
            base.OnResume();

            // The search starts from the root view, so a quick action menu anywhere in the
            // window's hierarchy is found; if there is none, this step is skipped.
            var quickActionMenuView = this.View.RootView.FindViewById<RelativeLayout>(Resource.Id.quickActionMenu);
            if (quickActionMenuView!=null)
            {
                quickActionMenuView.Visibility = ViewStates.Invisible;
            }


            EnsureSubscribed();
        }

        public override void OnPause()
        {
            base.OnPause();
            EnsureUnsubscribed();
        }

        public override void OnDestroy()
        {
            EnsureUnsubscribed();
            base.OnDestroy();
        }

        private void EnsureSubscribed()
        {
            ViewModel.CreateLocationSettingsSubscription();
        }

        private void EnsureUnsubscribed()
        {
            ViewModel.RemoveLocationSettingsSubscription();
        }
    }
}
