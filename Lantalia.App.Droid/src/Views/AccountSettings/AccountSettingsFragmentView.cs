/*
 * Shows the account settings screen as an MvvmCross fragment. It inflates a bound layout, applies
 * fonts to the title and tiles once the view exists, and hides the toolbar's notification bell on
 * each resume. The typed ViewModel property wraps the base one, so a view model of another type
 * reads back as null.
 */
using Android.OS;
using Android.Views;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platform;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Droid.Services;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;

namespace Lantalia.App.Droid.Views.AccountSettings
{
    public class AccountSettingsFragmentView : MvxFragment
    {
        public new AccountSettingsViewModel ViewModel
        {
            get => base.ViewModel as AccountSettingsViewModel;
            set => base.ViewModel = value;
        }

        public override void OnResume()
        {
            base.OnResume();
            //Hide the toolbar bell when navigating back
            var toolbarNotificationBell = View.RootView.FindViewById<ImageView>(Resource.Id.toolbar_notification_bell);

            if (toolbarNotificationBell != null)
                toolbarNotificationBell.Visibility = ViewStates.Invisible;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // Inflating with a null parent leaves the layout's root unattached here; the returned
            // view is attached by the fragment machinery.
            return this.BindingInflate(Resource.Layout.view_account_settings, null);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // This runs after OnCreateView, so the bound layout's views can be found on the view
            // passed in.
            var fontService = Mvx.Resolve<IFontService>();
            fontService.SetFont(view.FindViewById<TextView>(Resource.Id.block_title), fontService.SemiBoldFont);
            fontService.SetFont(view.FindViewById<TextView>(Resource.Id.account_details_tile), fontService.RegularFont);
            fontService.SetFont(view.FindViewById<TextView>(Resource.Id.settings_tile), fontService.RegularFont);
            fontService.SetFont(view.FindViewById<TextView>(Resource.Id.notifications_tile), fontService.RegularFont);
            fontService.SetFont(view.FindViewById<TextView>(Resource.Id.smart_connection_tile), fontService.RegularFont);
            fontService.SetFont(view.FindViewById<TextView>(Resource.Id.log_out_button), fontService.RegularFont);
        }
    }
}
