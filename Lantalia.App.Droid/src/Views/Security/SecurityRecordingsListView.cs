/*
 * Hosts a paged list of security recordings together with a calendar for picking a day. A
 * ViewPager fed by SecurityRecordingsListPagerAdapter shows one fragment per page bound from the
 * view model's page list, and a TitlePageIndicator labels the pages and passes page changes back
 * here. The calendar and the visible page fragment keep each other in step: a date chosen on the
 * calendar goes to that fragment, and a date reported by the fragment is selected on the calendar.
 * The dateSelectedFromListView flag stops that selection from echoing back. Resume and pause
 * report visibility, and both back and destroy close the view model.
 */
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Lantalia.App.Core.ViewModels.Security;
using Lantalia.App.Droid.Controls;
using Lantalia.App.Droid.Services;
using Lantalia.App.Droid.Presenters;
using MvvmCross.Platform;
using MvvmCross.Binding.BindingContext;
using System;
using System.Collections.Generic;
using System.Linq;
using Com.Telerik.Widget.Calendar;
using Com.Telerik.Widget.Calendar.Events;
using Com.Viewpagerindicator;
using System.Globalization;
using Android.Content.PM;
using Android.App;
using AndroidX.Fragment.App;
using AndroidX.ViewPager.Widget;
using MvvmCross.Binding.Bindings.Target.Construction;
using Lantalia.App.Core.ViewModels;
using Android.Graphics.Drawables;

namespace Lantalia.App.Droid.Views.Security
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, NoHistory = false)]
    [Register("lantalia.app.droid.views.security.SecurityRecordingsListView")]
    public class SecurityRecordingsListView : MvxViewFragmentHost, SecurityRecordingsListPagerAdapter.IPagerAdapterRefreshedListener, RadCalendarView.IOnSelectedDatesChangedListener, RadCalendarView.IOnDisplayDateChangedListener, ViewPager.IOnPageChangeListener
    {
        public RadCalendarView CalendarView { get; set; }
        public new SecurityRecordingsListViewModel ViewModel { get { return base.ViewModel as SecurityRecordingsListViewModel; } set { base.ViewModel = value; } }

        /// <summary>
        /// Created in BindCalendar with its pageModel bound to the current page. The toggle click
        /// refreshes its events.
        /// </summary>
        private CalendarDataSource calendarDataSource = null;
        private ToggleSwipeViewPager _pager;
        /// <summary>
        /// Set just before a fragment-driven calendar selection and cleared in
        /// OnSelectedDatesChanged, so that selection is not sent back to the fragment.
        /// </summary>
        private bool dateSelectedFromListView = false;
        private ImageView _titleDropdownArrow;
        private bool _isCalendarOpen;
        /// <summary>
        /// Becomes true only once the pager actually sits on StartPage, after which adapter
        /// refreshes stop forcing that page.
        /// </summary>
        private bool _startPageSet = false;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.security_recording_list_view);

            _pager = FindViewById<ToggleSwipeViewPager>(Resource.Id.pager);
            // Passing this activity as the listener lets the adapter call OnRefresh.
            _pager.Adapter = new SecurityRecordingsListPagerAdapter(SupportFragmentManager, this);
            _titleDropdownArrow = FindViewById<ImageView>(Resource.Id.recording_list_dropdown_arrow);

            var set = this.CreateBindingSet<SecurityRecordingsListView, SecurityRecordingsListViewModel>();
            // The adapter's ViewModels follow the view model's page list, so the pages change
            // whenever that list changes.
            set.Bind((SecurityRecordingsListPagerAdapter)_pager.Adapter).For(a => a.ViewModels)
                .To(vm => vm.SecurityRecordingsListPages);
            // Changes to IsCalendarOpen arrive through the property setter below, which animates
            // the dropdown arrow.
            set.Bind(this).For(x => x.IsCalendarOpen)
               .To(vm => vm.IsCalendarOpen);
            set.Apply();

            // CalendarView must be assigned before StyleCalendar and BindCalendar, because both
            // use it.
            CalendarView = FindViewById<RadCalendarView>(Resource.Id.calendar_view);
            StyleCalendar();
            BindCalendar();

            var titleIndicator = FindViewById<TitlePageIndicator>(Resource.Id.camera_roll_title_indicator);
            titleIndicator.ClipPadding = -40;
            titleIndicator.TitlePadding = 10;
            // Sizes are given in dp and converted to pixels with the system display metrics. For
            // example, 15 dp at density 2.0 gives 30 pixels.
            titleIndicator.TextSize = Convert.ToInt32(TypedValue.ApplyDimension(ComplexUnitType.Dip, 15, Android.Content.Res.Resources.System.DisplayMetrics));
            titleIndicator.FooterColor = new Color(255, 0, 0);
            titleIndicator.FooterIndicatorStyle = TitlePageIndicator.IndicatorStyle.Underline;
            titleIndicator.FooterIndicatorHeight = Convert.ToInt32(TypedValue.ApplyDimension(ComplexUnitType.Dip, 5, Android.Content.Res.Resources.System.DisplayMetrics));
            titleIndicator.FooterIndicatorPadding = 0.0f;
            titleIndicator.SetViewPager(_pager);
            // SetViewPager makes the indicator the pager's page-change listener, so this activity
            // registers through the indicator to still receive OnPageSelected.
            titleIndicator.SetOnPageChangeListener(this);
            // Keeps one page on each side of the current page in memory.
            _pager.OffscreenPageLimit = 1;
            titleIndicator.NotifyDataSetChanged();

            IFontService fontService = Mvx.Resolve<IFontService>();
            fontService.SetFont(FindViewById<TextView>(Resource.Id.recording_list_page_number), fontService.SemiBoldFont); //Page numbers
            fontService.SetFont(FindViewById<TextView>(Resource.Id.recording_list_page_name), fontService.RegularFont); //Page name
            fontService.SetFont(FindViewById<TextView>(Resource.Id.recording_list_date), fontService.SemiBoldFont); //Date
        }

        public bool IsCalendarOpen
        {
            get => _isCalendarOpen;
            set
            {
                // The field is always stored, but the arrow only rotates when the calendar is
                // enabled. The angle comes from the view model's IsCalendarOpen, not from value:
                // 180 degrees when open and 0 when closed.
                _isCalendarOpen = value;

                if (ViewModel.IsCalendarEnabled)
                {
                    _titleDropdownArrow.Animate().Rotation(ViewModel.IsCalendarOpen ? 180 : 0).Start();
                }
            }
        }

        /// <summary>
        /// These callbacks are required by IOnPageChangeListener; scroll state and offsets are not
        /// used.
        /// </summary>
        public void OnPageScrollStateChanged(int state)
        {

        }

        public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
        {

        }

        public void OnPageSelected(int position)
        {
            // Records the page and makes its view model current, which also updates the calendar
            // data source through its binding. CalendarDate is then reset to today's date.
            ViewModel.MostRecentPage = position;
            ViewModel.CurrentRecordingListPage = ViewModel.SecurityRecordingsListPages[position];

            Java.Util.Calendar calendar = Java.Util.Calendar.Instance;
            // Java months are zero-based, so the +1 converts them: March is returned as 2 and
            // stored as 3.
            ViewModel.CalendarDate = new DateTime(calendar.Get(Java.Util.CalendarField.Year), calendar.Get(Java.Util.CalendarField.Month) + 1, calendar.Get(Java.Util.CalendarField.Date));
        }

        public void OnRefresh()
        {
            // Only a non-zero StartPage is applied, since page 0 is already the pager's default.
            // If the pager ends up on a different page, for example because it does not hold that
            // many pages yet, _startPageSet stays false and the next refresh tries again.
            if (_startPageSet == false && ViewModel.StartPage != 0)
            {
                if (_pager.CurrentItem != ViewModel.StartPage)
                {
                    // Passing false jumps to the page without the scroll animation.
                    _pager.SetCurrentItem(ViewModel.StartPage, false);
                    _startPageSet = _pager.CurrentItem == ViewModel.StartPage;
                }
            }
        }

        public override void OnBackPressed()
        {
            ViewModel.Close.Execute(null);
            base.OnBackPressed();
        }

        public void DateSelectedFromListView(DateTime dateTime, int pageNumber)
        {
            // Dates from pages other than the visible one are ignored, and nothing happens while
            // the calendar is hidden.
            if (pageNumber == _pager.CurrentItem && CalendarView.Visibility == ViewStates.Visible)
            {
                dateSelectedFromListView = true;
                Java.Util.Calendar calendar = Java.Util.Calendar.Instance;
                // The month goes back to Java's zero-based form and the time is set to midnight.
                // For example, day 15 of month 3 becomes Set(year, 2, 15, 0, 0, 0). This overload
                // leaves the milliseconds unchanged.
                calendar.Set(dateTime.Year, dateTime.Month - 1, dateTime.Day, 0, 0, 0);
                var dates = new List<Java.Lang.Long>();
                dates.Add(new Java.Lang.Long(calendar.TimeInMillis));
                // If this assignment raises OnSelectedDatesChanged, the flag set above keeps that
                // handler from passing the date back to the fragment.
                CalendarView.SelectedDates = dates;
            }
        }

        public void OnSelectedDatesChanged(RadCalendarView.SelectionContext context)
        {
            Java.Util.Calendar calendar = Java.Util.Calendar.Instance;
            // Single selection mode makes the first entry the chosen date. The calendar then
            // scrolls to display it.
            calendar.TimeInMillis = (long)context.NewSelection().First();
            CalendarView.DisplayDate = calendar.TimeInMillis;

            // Only the visible page's fragment is told. The flag is cleared only when that
            // fragment exists.
            var fragment = ((SecurityRecordingsListPagerAdapter)_pager.Adapter).GetFragment(_pager.CurrentItem);

            if (fragment != null)
            {
                if (!dateSelectedFromListView)
                {
                    DateTime dateTime = new DateTime(calendar.Get(Java.Util.CalendarField.Year), calendar.Get(Java.Util.CalendarField.Month) + 1, calendar.Get(Java.Util.CalendarField.Date));
                    ((SecurityRecordingsListPageFragmentView)fragment).DateSelected(dateTime);
                }

                dateSelectedFromListView = false;
            }
        }

        public void OnDisplayDateChanged(long oldValue, long newValue)
        {
            Java.Util.Calendar calendar = Java.Util.Calendar.Instance;
            calendar.TimeInMillis = newValue;
            // Keeps the view model's CalendarDate on whatever date the calendar now displays,
            // converting Java's zero-based month.
            ViewModel.CalendarDate = new DateTime(calendar.Get(Java.Util.CalendarField.Year), calendar.Get(Java.Util.CalendarField.Month) + 1, calendar.Get(Java.Util.CalendarField.Date));
        }

        protected override void OnStart()
        {
            base.OnStart();
            SecurityView.PopSecurityViewsIfNotAuthenticated(this);
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Both the list-visibility call and IsVisible are turned back off in OnPause, so the
            // view model only treats the list as shown while it is in the foreground.
            ViewModel.RecordingsListVisibility(true);
            ViewModel.IsVisible = true;
        }

        protected override void OnPause()
        {
            base.OnPause();
            ViewModel.RecordingsListVisibility(false);
            ViewModel.IsVisible = false;
        }

        protected override void OnDestroy()
        {
            // The Close command runs on destroy as well as on back, so both exit paths reach the
            // view model.
            ViewModel.Close.Execute(null);
            base.OnDestroy();
        }

        private void StyleCalendar()
        {
            IFontService fontService = Mvx.Resolve<IFontService>();

            CalendarView.ShowTitle = false;
            CalendarView.ShowGridLines = false;
            CalendarView.HorizontalScroll = true;
            CalendarView.SelectionMode = CalendarSelectionMode.Single;
            // These listeners route selection and display-date changes to OnSelectedDatesChanged
            // and OnDisplayDateChanged.
            CalendarView.OnSelectedDatesChangedListener = this;
            CalendarView.SetOnDisplayDateChangedListener(this);

            //Colors
            CalendarView.Adapter.SetDateTextColor(Color.ParseColor("#000000"), Color.ParseColor("#EAEAEA"));
            CalendarView.Adapter.SetDateCellBackgroundColor(Color.ParseColor("#FFFFFF"), Color.ParseColor("#FFFFFF"));

            //Day Headings
            CalendarView.Adapter.DayNameTextSize = Convert.ToInt32(TypedValue.ApplyDimension(ComplexUnitType.Dip, 10, Android.Content.Res.Resources.System.DisplayMetrics));
            CalendarView.Adapter.DayNameTextColor = Color.ParseColor("#E3E3E3");
            CalendarView.Adapter.DayNameTypeFace = fontService.SemiBoldFont;
            CalendarView.Adapter.DayNameTextPosition = 48;

            //Days
            CalendarView.Adapter.DateTextSize = Convert.ToInt32(TypedValue.ApplyDimension(ComplexUnitType.Dip, 15, Android.Content.Res.Resources.System.DisplayMetrics));
            CalendarView.Adapter.DateTypeFace = fontService.SemiBoldFont;
            CalendarView.Adapter.DateTextPosition = 48;

            //Today
            CalendarView.Adapter.TodayCellSelectedTextColor = Color.ParseColor("#FFFFFF");
            CalendarView.Adapter.TodayCellBorderColor = Color.ParseColor("#FFFFFF");
            CalendarView.Adapter.TodayCellTypeFace = fontService.SemiBoldFont;

            //Selected
            CalendarView.Adapter.SelectedCellTextColor = Color.ParseColor("#FFFFFF");
            CalendarView.Adapter.SelectedCellTypeFace = fontService.SemiBoldFont;
            CalendarView.Adapter.SelectedCellBackgroundColor = Color.ParseColor("#FFFFFF");

            //Min/Max date
            Java.Util.Calendar maxDate = Java.Util.Calendar.Instance;
            // MaxDate is the last day of the current month, and MinDate is the first day of the
            // month three months earlier. For example, from 20 June the range is 1 March to 30
            // June, both at the current time of day.
            maxDate.Set(Java.Util.CalendarField.Date, maxDate.GetActualMaximum(Java.Util.CalendarField.Date));
            CalendarView.MaxDate = maxDate.TimeInMillis;

            Java.Util.Calendar minDate = Java.Util.Calendar.Instance;
            minDate.Set(Java.Util.CalendarField.Date, 1);
            minDate.Add(Java.Util.CalendarField.Month, -3);
            CalendarView.MinDate = minDate.TimeInMillis;

            //Gesture management
            CalendarView.GestureManager.SetDoubleTapToChangeDisplayMode(false);
            CalendarView.GestureManager.SetPinchOpenToChangeDisplayMode(false);
            CalendarView.GestureManager.SetPinchCloseToChangeDisplayMode(false);
            CalendarView.GestureManager.SetSwipeUpToChangeDisplayMode(false);
            CalendarView.GestureManager.SetSwipeDownToChangeDisplayMode(false);
            CalendarView.GestureManager.SetTapToChangeDisplayMode(false);
            CalendarView.GestureManager.SetDoubleTapToChangeDisplayMode(false);

            //Calendar decorator
            CalendarView.CellDecorator = new CustomCellDecorator(CalendarView);
            CalendarView.EventAdapter.Renderer = new CustomEventRenderer(this);
        }

        private void BindCalendar()
        {
            var calendarToggle = FindViewById<LinearLayout>(Resource.Id.recording_list_toggle);
            calendarToggle.Click += (object sender, EventArgs args) =>
            {
                // The click does not change IsCalendarOpen itself. It only refreshes events and
                // jumps to today when the view model already reports the calendar as open and
                // enabled.
                if (ViewModel.IsCalendarOpen && ViewModel.IsCalendarEnabled)
                {
                    calendarDataSource.UpdateEvents();
                    CalendarView.DisplayDate = Java.Util.Calendar.Instance.TimeInMillis;
                }
            };

            calendarDataSource = new CalendarDataSource(this);
            var set = this.CreateBindingSet<SecurityRecordingsListView, SecurityRecordingsListViewModel>();
            // pageModel follows CurrentRecordingListPage, which OnPageSelected updates whenever
            // the page changes.
            set.Bind(calendarDataSource).For(v => v.pageModel).To(vm => vm.CurrentRecordingListPage);
            set.Apply();
        }
    }
}
