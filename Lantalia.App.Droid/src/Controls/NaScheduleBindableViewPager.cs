/*
 * Provides a schedule view pager that builds its own NaScheduleZoneDetailViewBindablePagerAdapter
 * from the context and hands it to the base pager. The adapter's SetupAdapter override fills one
 * page view: it finds the list view, gives it a NaScheduleZoneDetailAdapter that shares the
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
    public class NaScheduleBindableViewPager : ScheduleBindableViewPagerBase
    {
        public NaScheduleBindableViewPager(Context context, IAttributeSet attrs)
            : base(context, attrs, new NaScheduleZoneDetailViewBindablePagerAdapter(context)) { }
    }

    public class NaScheduleZoneDetailViewBindablePagerAdapter : ScheduleZoneDetailViewBindablePagerAdapterBase
    {
        public NaScheduleZoneDetailViewBindablePagerAdapter(Context context)
           : base(context) { }

        public NaScheduleZoneDetailViewBindablePagerAdapter(Context context, IMvxAndroidBindingContext bindingContext)
        : base(context, bindingContext) { }

        protected override void SetupAdapter(View res, DayModelBase dayModel)
        {
            var listView = res.FindViewById<MvxListView>(Resource.Id.listView1);
            listView.Adapter = new NaScheduleZoneDetailAdapter(res.Context, BindingContext);
            // Set after the adapter is assigned, so MvxListView passes the set points to the new
            // NaScheduleZoneDetailAdapter.
            listView.ItemsSource = dayModel.BaseSetPoints;
        }
    }
}
