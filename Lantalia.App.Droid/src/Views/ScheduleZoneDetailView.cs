/*
 * Portrait schedule zone detail activity that gives its base class a layout and a typed view
 * pager. Once the base OnCreate has finished, it tells the view model that the view has loaded.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Plugins.Visibility;
using Lantalia.App.Core;
using Lantalia.App.Core.ViewModels.Schedule;
using Lantalia.App.Droid.Controls;
using Lantalia.App.Droid.Views.Schedule;

namespace Lantalia.App.Droid.Views
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class ScheduleZoneDetailView : ScheduleZoneDetailViewBase
    {
        /// <summary>
        /// Read-only typed view of the base view model; the as cast gives null for any other type.
        /// </summary>
        new public ScheduleZoneDetailViewModel ViewModel => base.ViewModel as ScheduleZoneDetailViewModel;
        new public ScheduleBindableViewPager Pager
        {
            get => base.Pager as ScheduleBindableViewPager;
            set => base.Pager = value;
        }
        

        /// <summary>
        /// The pager is looked up after SetContentView because FindViewById searches the layout
        /// that is currently set.
        /// </summary>
        protected override void SetupViewAndPager()
        {
            SetContentView(Resource.Layout.activity_schedule_zone_detail);
			Pager = FindViewById<ScheduleBindableViewPager>(Resource.Id.viewPager);
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            ViewModel.OnViewLoaded();
        }

    }
}
