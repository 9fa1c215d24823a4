/*
 * Portrait activity that lists location time zones for the settings flow. It binds the page title
 * to Title and listens for property changes on the view model. When LocationTimeZoneList changes
 * and has entries, the list scrolls to the entry whose Value equals CurrentTimeZone. The back key
 * calls CloseView on the view model before the default handling.
 */
using System.Linq;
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
    public class SettingsSelectLocationTimeZoneView : MvxActivity
    {
        private ListView listView;

        public new SettingsSelectLocationTimeZoneViewModel ViewModel
        {
            get => base.ViewModel as SettingsSelectLocationTimeZoneViewModel;
            set => base.ViewModel = value;
        }

        public override void OnBackPressed()
        {
            ViewModel.CloseView();
            base.OnBackPressed();
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.SettingsSelectLocationTimeZone);
            listView = FindViewById<ListView>(Resource.Id.table_content);

            Mvx.Resolve<IFontService>().SetFont(FindViewById<TextView>(Resource.Id.page_title), Mvx.Resolve<IFontService>().SemiBoldFont);

            var pageTitle = FindViewById<TextView>(Resource.Id.page_title);
            if (pageTitle != null)
            {
                // The handler is attached only when a page_title view exists, in the same block as
                // the title binding.
                ViewModel.PropertyChanged += PropertyChangedEvent;
                var set = this.CreateBindingSet<SettingsSelectLocationTimeZoneView, SettingsSelectLocationTimeZoneViewModel>();

                set.Bind(pageTitle).To(vm => vm.Title);

                set.Apply();
            }
        }

        protected override void OnStart()
        {
            base.OnStart();
            LoggerHelper.TraceView();
        }

        protected override void OnStop()
        {
            base.OnStop();
            LoggerHelper.TraceView();
        }

        private void PropertyChangedEvent(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The list is checked with Any first, so an empty replacement list leaves the scroll
            // position unchanged; other property names are ignored.
            if (e.PropertyName == nameof(ViewModel.LocationTimeZoneList) && ViewModel.LocationTimeZoneList.Any())
            {
                // FindIndex returns -1 when no entry matches CurrentTimeZone.
                var location = ViewModel.LocationTimeZoneList.FindIndex(c => c.Value == ViewModel.CurrentTimeZone);
                listView.SetSelection(location);
            }
        }
    }
}
