/*
 * A ViewPager that MvvmCross can bind: its items and item template go to a
 * RoomViewBindablePagerAdapter, and swiping can be turned off. Page changes can run two bound
 * commands. ItemPageSelected receives the adapter item at the new position, and PageSelected
 * receives the page index. Both hook the base PageSelected event once, on first assignment, and
 * read the current command when the event fires.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Input;
using Android.Content;
using AndroidX.ViewPager.Widget;
using Android.Util;
using Android.Views;
using MvvmCross.Platform.Droid.Platform;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.Droid.Views;

namespace Lantalia.App.Droid.Controls
{
    public class BindableViewPager : ViewPager
    {
        private bool _scrollEnabled;

        /// <summary>
        /// The layout-inflation constructor builds its own adapter from the same context.
        /// </summary>
        public BindableViewPager(Context context, IAttributeSet attrs) : this(context, attrs, new RoomViewBindablePagerAdapter(context))
        {
        }

        public BindableViewPager(Context context, IAttributeSet attrs, RoomViewBindablePagerAdapter adapter)
            : base(context, attrs)
        {
            // The item template id comes from the XML attributes and is set on the adapter before
            // it is attached.
            var itemTemplateId = MvxAttributeHelpers.ReadListItemTemplateId(context, attrs);
            adapter.ItemTemplateId = itemTemplateId;
            Adapter = adapter;
            _scrollEnabled = true;
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            // With paging off, the pager neither consumes touches nor intercepts them, so swipes
            // do not move pages and child views still receive touches.
            return _scrollEnabled ? base.OnTouchEvent(e) : false;
        }

        public override bool OnInterceptTouchEvent(MotionEvent ev)
        {
            return _scrollEnabled ? base.OnInterceptTouchEvent(ev) : false;
        }

        /// <summary>
        /// This only changes touch handling. Setting the current item from code still changes the
        /// page.
        /// </summary>
        public void SetPagingEnabled(bool enabled)
        {
            _scrollEnabled = enabled;
        }

        public new RoomViewBindablePagerAdapter Adapter
        {
            get { return base.Adapter as RoomViewBindablePagerAdapter; }
            set
            {
                var existing = Adapter;
                if (existing != value)
                {
                    // When one adapter replaces another, the bound items and template carry over,
                    // so a new adapter does not start out empty.
                    if (existing != null && value != null)
                    {
                        value.ItemsSource = existing.ItemsSource;
                        value.ItemTemplateId = existing.ItemTemplateId;
                    }
                    base.Adapter = value;
                }
            }
        }

        [MvxSetToNullAfterBinding]
        public IEnumerable ItemsSource
        {
            get { return Adapter.ItemsSource; }
            set { Adapter.ItemsSource = value; }
        }

        public int ItemTemplateId
        {
            get { return Adapter.ItemTemplateId; }
            set { Adapter.ItemTemplateId = value; }
        }

        private ICommand _itemPageSelected = null;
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

        private bool _itemPageSelectedOverloaded = false;
        private void EnsureItemPageSelectedOverloaded()
        {
            // The flag ensures only one handler is added, however many times the command is
            // reassigned. Setting the command to null leaves the handler in place, and the handler
            // then skips the null command.
            if (_itemPageSelectedOverloaded)
                return;

            _itemPageSelectedOverloaded = true;

            base.PageSelected += (sender, args) =>
            {
                // The handler reads the property at fire time, so a replaced command takes effect
                // without re-subscribing.
                ExecuteCommandOnItem(ItemPageSelected, args.Position);
            };
        }

        protected virtual void ExecuteCommandOnItem(ICommand command, int position)
        {
            if (command == null)
                return;

            // The command receives the adapter's raw item at that position. A null item or a
            // CanExecute of false skips execution.
            var item = Adapter.GetRawItem(position);
            if (item == null)
                return;
            
            if (!command.CanExecute(item)) 
                return;

            command.Execute(item);
        }

        private ICommand _pageSelected = null;
        public ICommand PageSelected
        {
            get { return _pageSelected; }
            set
            {
                _pageSelected = value;
                if (_pageSelected != null)
                    EnsurePageSelectedOverloaded();
            }
        }

        private bool _pageSelectedOverloaded = false;
        private void EnsurePageSelectedOverloaded()
        {
            if (_pageSelectedOverloaded)
                return;

            _pageSelectedOverloaded = true;

            // Both commands hang off the same base event with separate flags, so one page change
            // can run both.
            base.PageSelected += (sender, args) =>
            {
                ExecuteCommand(PageSelected, args.Position);
            };
        }

        protected virtual void ExecuteCommand(ICommand command, int toPage)
        {
            if (command == null)
                return;

            // The command parameter is the new page index, not the item.
            if (!command.CanExecute(toPage)) return;

            command.Execute(toPage);
        }
    }
}
