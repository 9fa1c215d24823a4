/*
 * Portrait activity that lists location countries for the settings flow. It binds the page title
 * to the view model's Title and applies a semibold title font. It scrolls the list to the current
 * country on each start and tells the view model to close on back.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Droid.Services;

namespace Lantalia.App.Droid.Views
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class SettingsSelectLocationCountryView : MvxActivity
    {
        private ListView _listView;

        public new SettingsSelectLocationCountryViewModel ViewModel
        {
            get => base.ViewModel as SettingsSelectLocationCountryViewModel;
            set => base.ViewModel = value;
        }

        public override void OnBackPressed()
        {
            // CloseView runs on the view model before the default back handling finishes the
            // activity.
            ViewModel.CloseView();
            base.OnBackPressed();
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.SettingsSelectLocationCountry);
            _listView = FindViewById<ListView>(Resource.Id.table_content);

            Mvx.Resolve<IFontService>().SetFont(FindViewById<TextView>(Resource.Id.page_title), Mvx.Resolve<IFontService>().SemiBoldFont);

            var pageTitle = FindViewById<TextView>(Resource.Id.page_title);
            // The title binding is applied only when the layout has a page_title view.
            if (pageTitle != null)
            {
                var set = this.CreateBindingSet<SettingsSelectLocationCountryView, SettingsSelectLocationCountryViewModel>();

                set.Bind(pageTitle).To(vm => vm.Title);

                set.Apply();
            }
        }

        protected override void OnStart()
        {
            base.OnStart();
            LoggerHelper.TraceView();
            // FindIndex matches each entry's Value against CurrentCountry and returns -1 when no
            // entry matches. Running this in OnStart selects the current country again each time
            // the screen becomes visible.
            var index = ViewModel.LocationCountryList.FindIndex(c => c.Value == ViewModel.CurrentCountry);
            _listView.SetSelection(index);
        }

        protected override void OnStop()
        {
            base.OnStop();
            LoggerHelper.TraceView();
        }
    }
}
