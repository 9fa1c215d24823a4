/*
 * Pager adapter that builds one page per schedule day from DayModelBase items. Setting DaysBase
 * replaces the items and then notifies an optional refreshed listener. The MvvmCross base inflates
 * each page, which then reads the minimum and maximum switch point counts from whichever schedule
 * view hosts it. The view is handed to SetupAdapter for subclasses to fill, and a localized
 * empty-state panel is shown when the day has no switch points.
 */
using System;
using System.Collections.Generic;
using Lantalia.App.Core.Models;
using Lantalia.App.Core.Services;
using Lantalia.App.Core.ViewModels.Schedule;
using Lantalia.App.Droid.Views;
using Lantalia.App.Droid.Views.Schedule;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.ViewPager.Widget;
using Android.Content;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using Lantalia.App.Droid.Services;

namespace Lantalia.App.Droid.Controls
{
    public class ScheduleZoneDetailViewBindablePagerAdapterBase : MvxBindablePagerAdapter
    {
        readonly Context _context;

        View _bindableView;
        /// <summary>
        /// These keep the last values read; if the context is neither schedule view type, earlier
        /// values remain.
        /// </summary>
        int _scheduleMinSetpoints;
        int _scheduleMaxSetpoints;
        IPagerAdapterRefreshedListener _refreshedListener;

        List<DayModelBase> _daysBase;

        public List<DayModelBase> DaysBase
        {
            get { return _daysBase; }
            set
            {
                _daysBase = value;
                SetItemsSource(_daysBase);
                _refreshedListener?.OnRefresh();
            }
        }

        public ScheduleZoneDetailViewBindablePagerAdapterBase(Context context) : base(context)
        {
            _context = context;
        }

        public ScheduleZoneDetailViewBindablePagerAdapterBase(Context context, IMvxAndroidBindingContext bindingContext) : base(context, bindingContext)
        {
            _context = context;
        }

        public void SetRefreshedListener(IPagerAdapterRefreshedListener refreshedListener)
        {
            _refreshedListener = refreshedListener;
        }

        public interface IPagerAdapterRefreshedListener
        {
            void OnRefresh();
        }

        public override int GetItemPosition(Java.Lang.Object @object)
        {
            // PositionNone makes the ViewPager treat every page as changed on
            // NotifyDataSetChanged, so all pages are rebuilt rather than kept.
            return PagerAdapter.PositionNone;
        }

        public override Java.Lang.ICharSequence GetPageTitleFormatted(int position)
        {
            // Titles come from the host view model's ScheduleData.DaysBase, not from the adapter's
            // items, so position must index that list.
            return new Java.Lang.String((_context as ScheduleZoneDetailViewBase).ViewModel.ScheduleData.DaysBase[position].Name);
        }

        protected override View GetBindableView(View convertView, object source, int templateId)
        {
            _bindableView = base.GetBindableView(convertView, source, templateId);
            Mvx.Resolve<ILocationSettings>();

            var layout = _bindableView.FindViewById<RelativeLayout>(Resource.Id.setpoint_no_item_layout);
            var source1 = source as DayModelBase;
            var dayModel = source1;
            // A source that is not a day model gets back the view passed in, unchanged.
            if(dayModel == null)
                return convertView;

            var sched = _context as ScheduleZoneDetailView;
            if (sched != null)
            {
                _scheduleMinSetpoints = sched.ViewModel.MinSwitchPoints;
                _scheduleMaxSetpoints = sched.ViewModel.MaxSwitchPoints;
            }

            var sch = _context as NaScheduleZoneDetailView;
            if (sch != null)
            {
                _scheduleMinSetpoints = sch.ViewModel.MinSwitchPoints;
                _scheduleMaxSetpoints = sch.ViewModel.MaxSwitchPoints;
            }

            // Subclasses fill the page here; the base implementation does nothing.
            SetupAdapter(_bindableView, dayModel);

            layout.Visibility = dayModel.HasNoSwitchPoints ? ViewStates.Visible : ViewStates.Gone;

            var fontService = Mvx.Resolve<IFontService>();
            var title = _bindableView.FindViewById<TextView>(Resource.Id.tv_no_setpoint_title);
            var description = _bindableView.FindViewById<TextView>(Resource.Id.tv_no_setpoint_desc);
            title.ContentDescription = Core.Resources.LocalStrings.LocalStrings.NoSetPointScheduleTitle;
            description.ContentDescription = Core.Resources.LocalStrings.LocalStrings.NoSetPointScheduleDescription;
            // The localized strings are stored as content descriptions first and then reused as
            // the visible text, so screen readers and the display get the same words.
            title.Text = title.ContentDescription;
            description.Text = description.ContentDescription;
            fontService.SetFont(title, fontService.SemiBoldFont);
            fontService.SetFont(description, fontService.RegularFont);

            return _bindableView;
        }

        protected virtual void SetupAdapter(View res, DayModelBase dayModel)
        {
            // implement in child class
        }
    }
}
