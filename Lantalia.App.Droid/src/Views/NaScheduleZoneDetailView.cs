/*
 * Schedule zone detail screen that narrows ViewModel and Pager to their NaSchedule types. It
 * supplies its own layout and pager lookup, and notifies the view model once creation is done.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Lantalia.App.Core.ViewModels.NaSchedule;
using Lantalia.App.Droid.Controls;
using Lantalia.App.Droid.Views.Schedule;

namespace Lantalia.App.Droid.Views
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class NaScheduleZoneDetailView : ScheduleZoneDetailViewBase
    {
        public new NaScheduleZoneDetailViewModel ViewModel => base.ViewModel as NaScheduleZoneDetailViewModel;
        public new NaScheduleBindableViewPager Pager
        {
            get => base.Pager as NaScheduleBindableViewPager;
            set => base.Pager = value;
        }

        protected override void SetupViewAndPager()
        {
            SetContentView(Resource.Layout.ScheduleZoneDetailView);
            Pager = FindViewById<NaScheduleBindableViewPager>(Resource.Id.schedule_view_pager);
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // This runs after base.OnCreate, so the view model is notified only once the base
            // setup has finished.
            ViewModel.OnViewLoaded();
        }
    }
}
