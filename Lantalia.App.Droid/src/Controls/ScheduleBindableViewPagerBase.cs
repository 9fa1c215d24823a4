/*
 * A ViewPager that shows schedule days in a wrap-around loop and exposes MvvmCross-bindable items,
 * a template and page-selection commands. Its constructor reads the item template from the layout
 * attributes, installs the pager adapter, registers a MyPageChangeListener and moves to the view
 * model's current day shifted by CyclicRecursionCount. The listener converts each selected page
 * back to a day index and writes it to the host view's view model. When scrolling settles, it
 * jumps from the padding pages at either end to the matching page on the opposite side without
 * animation. The context is cast to ScheduleZoneDetailViewBase throughout, so it must be one.
 */
using System;
using System.Collections;
using System.Windows.Input;
using Lantalia.App.Droid.Views.Schedule;
using Android.Content;
using AndroidX.ViewPager.Widget;
using Android.Util;
using Android.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using Lantalia.App.Core.ViewModels.Schedule;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.Droid;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.Messages;
using MvvmCross.Plugins.Messenger;

namespace Lantalia.App.Droid.Controls
{
    public class ScheduleBindableViewPagerBase : ViewPager
    {
        /// <summary>
        /// When false, touch handling is refused so the user cannot swipe; pages can still be
        /// changed in code.
        /// </summary>
        bool _scrollEnabled;
        ICommand _itemPageSelected;
        bool _itemPageSelectedOverloaded;
        ICommand _pageSelected;
        bool _pageSelectedOverloaded;

        public ScheduleBindableViewPagerBase(Context context, IAttributeSet attrs)
            : this(context, attrs, new ScheduleZoneDetailViewBindablePagerAdapterBase(context))
        {
        }

        public ScheduleBindableViewPagerBase(Context context, IAttributeSet attrs, ScheduleZoneDetailViewBindablePagerAdapterBase adapter) : base(context, attrs)
        {
            var itemTemplateId = MvxAttributeHelpers.ReadListItemTemplateId(context, attrs);

            adapter.ItemTemplateId = itemTemplateId;

            Adapter = adapter;
            _scrollEnabled = true;
            AddOnPageChangeListener(new MyPageChangeListener(Context));
            Init();
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            // Returning false while paging is disabled drops the gesture. OnInterceptTouchEvent
            // does the same, so child views keep receiving touches.
            return _scrollEnabled && base.OnTouchEvent(e);
        }

        public override bool OnInterceptTouchEvent(MotionEvent ev)
        {
            return _scrollEnabled && base.OnInterceptTouchEvent(ev);
        }

        public void SetPagingEnabled(bool enabled)
        {
            _scrollEnabled = enabled;
        }

        /// <summary>
        /// Passes the adapter's item at the selected position to the command, not the index.
        /// Nothing happens if there is no command, no item, or CanExecute refuses.
        /// </summary>
        protected virtual void ExecuteCommandOnItem(ICommand command, int position)
        {
            if (command == null)
                return;

            var item = Adapter.GetRawItem(position);
            if (item == null)
                return;

            if (!command.CanExecute(item))
                return;

            command.Execute(item);
        }
        /// <summary>
        /// Unlike ExecuteCommandOnItem, the argument is the raw page index, which still includes
        /// the CyclicRecursionCount offset.
        /// </summary>
        protected virtual void ExecuteCommand(ICommand command, int toPage)
        {
            if (command == null) return;

            if (!command.CanExecute(toPage)) return;
            command.Execute(toPage);
        }

        void Init()
        {
            var offset = ScheduleZoneDetailViewModelBase.CyclicRecursionCount;
            // Page indexes are day indexes shifted by CyclicRecursionCount, which leaves room for
            // the wrap-around pages before the first day.
            CurrentItem = ((ScheduleZoneDetailViewBase) Context).ViewModel.CurrentDay + offset;
            SetCurrentItem(((ScheduleZoneDetailViewBase) Context).ViewModel.CurrentDay + offset, true);
            this.ScrollTo(((ScheduleZoneDetailViewBase) Context).ViewModel.CurrentDay + (offset * Width), ScrollY);
            Adapter.NotifyDataSetChanged();
        }

        public new ScheduleZoneDetailViewBindablePagerAdapterBase Adapter
        {
            get { return base.Adapter as ScheduleZoneDetailViewBindablePagerAdapterBase; }
            set
            {
                // Swapping adapters carries over the items and the item template, so the pager
                // keeps showing the same data.
                var old = Adapter;
                if (old == value)
                    return;

                if (old != null && value != null)
                {
                    value.ItemsSource = old.ItemsSource;
                    value.ItemTemplateId = old.ItemTemplateId;
                }
                
                base.Adapter = value;
            }
        }
        [MvxSetToNullAfterBinding]
        public IEnumerable ItemsSource
        {
            // Delegates to the adapter, so the adapter must exist before this is bound.
            get { return Adapter.ItemsSource; }
            set { Adapter.ItemsSource = value; }
        }

        public int ItemTemplateId
        {
            get { return Adapter.ItemTemplateId; }
            set { Adapter.ItemTemplateId = value; }
        }

        public ICommand ItemPageSelected
        {
            get { return _itemPageSelected; }
            set
            {
                _itemPageSelected = value;
                if (_itemPageSelected != null)
                    EnsureItemPageSelectedOverloaded();
            }
        }

        /// <summary>
        /// The flag keeps the handler from being attached twice. The handler reads ItemPageSelected
        /// when the event fires, so a later command replaces the earlier one and a null command
        /// makes it do nothing.
        /// </summary>
        void EnsureItemPageSelectedOverloaded()
        {
            if (_itemPageSelectedOverloaded) return;
            _itemPageSelectedOverloaded = true;
            base.PageSelected += (sender, args) =>
            {
                ExecuteCommandOnItem(ItemPageSelected, args.Position);
            };
        }

        public new ICommand PageSelected
        {
            get { return _pageSelected; }
            set
            {
                _pageSelected = value;
                if (_pageSelected != null)
                    EnsurePageSelectedOverloaded();
            }
        }

        /// <summary>
        /// Same single-subscription scheme as for ItemPageSelected, but it passes the page index
        /// instead of the item.
        /// </summary>
        void EnsurePageSelectedOverloaded()
        {
            if (_pageSelectedOverloaded) return;
            _pageSelectedOverloaded = true;
            base.PageSelected += (sender, args) =>
            {
                ExecuteCommand(PageSelected, args.Position);
            };
        }

        public class MyPageChangeListener : Java.Lang.Object, IOnPageChangeListener
        {
            readonly Context _context;
            readonly ScheduleBindableViewPagerBase _pager;

            public MyPageChangeListener(Context context)
            {
                _context = context;
                // The pager is taken from the host view. If the host has none yet, ManageRecycle
                // is skipped here and scroll state changes are ignored.
                _pager = ((ScheduleZoneDetailViewBase)_context).Pager;
                if (null != _pager)
                    ManageRecycle(_pager.CurrentItem, _pager.Adapter.Count);
            }


            public void OnPageScrollStateChanged(int state)
            {
                if (null != _pager)
                {
                    var current = _pager.CurrentItem;
                    ManageRecycle(current, _pager.Adapter.Count, state);
                }
            }

            /// <summary>
            /// This Event is raised several times as a page is scrolled; it is not used here.
            /// </summary>
            public void OnPageScrolled(int position, float posOffset, int posOffsetPixels)
            {
            }

            /// <summary>
            /// This Event is raised only when a new page is fully selected / opened.
            /// </summary>
            /// <param name="currentPage">Index of the page currently being displayed</param>
            public void OnPageSelected(int currentPage)
            {
                // Example with CyclicRecursionCount 2 and seven day names: page 9 gives 7, which
                // equals the length and wraps to 0; page 1 gives -1, which becomes 6.
                var day = (currentPage - ScheduleZoneDetailViewModelBase.CyclicRecursionCount);

                if (day == ((ScheduleZoneDetailViewBase)_context).ViewModel.DayNames.Length)
                {
                    day = 0;
                }
                if (day < 0)
                {
                    day = 6;
                }

                ((ScheduleZoneDetailViewBase)_context).ViewModel.CurrentDay = day;
            }

            /// <summary>
            /// State 0 is the idle scroll state, so the jump happens only once a swipe has settled.
            /// Example with offset 2 and 11 pages: position 1 jumps to 8 and position 9 jumps to 2.
            /// Passing false moves without the scroll animation.
            /// </summary>
            void ManageRecycle(int postion, int pageCount, int state = 0)
            {
                if (null != _pager && state == 0)
                {
                    var offset = ScheduleZoneDetailViewModelBase.CyclicRecursionCount;
                    if (postion <= 1)
                        _pager.SetCurrentItem(pageCount - (offset + 1), false);
                    else if (postion >= pageCount - offset)
                        _pager.SetCurrentItem(offset, false);
                }
            }
        }
    }
}
