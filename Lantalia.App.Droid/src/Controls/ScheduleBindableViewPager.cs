/*
 * Provides a schedule view pager that builds its own ScheduleZoneDetailViewBindablePagerAdapter
 * from the context and hands it to the base pager. The adapter's SetupAdapter override fills one
 * page view: it finds the list view, gives it a ScheduleZoneDetailAdapter that shares the
 * adapter's binding context, and binds that day's base set points as its items.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using Lantalia.App.Core.Models;

namespace Lantalia.App.Droid.Controls
{
    public class ScheduleBindableViewPager : ScheduleBindableViewPagerBase
    {
        public ScheduleBindableViewPager(Context context, IAttributeSet attrs)
            : base(context, attrs, new ScheduleZoneDetailViewBindablePagerAdapter(context)) { }
    }

    public class ScheduleZoneDetailViewBindablePagerAdapter : ScheduleZoneDetailViewBindablePagerAdapterBase
    {
        public ScheduleZoneDetailViewBindablePagerAdapter(Context context)
           : base(context) { }

        public ScheduleZoneDetailViewBindablePagerAdapter(Context context, IMvxAndroidBindingContext bindingContext)
        : base(context, bindingContext) { }

        protected override void SetupAdapter(View res, DayModelBase dayModel)
        {
            var listView = res.FindViewById<MvxListView>(Resource.Id.listView1);
            listView.Adapter = new ScheduleZoneDetailAdapter(res.Context, BindingContext);
            // Set after the adapter is assigned, so MvxListView passes the set points to the new
            // ScheduleZoneDetailAdapter.
            listView.ItemsSource = dayModel.BaseSetPoints;
        }
    }
}
