using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;

namespace Lantalia.App.Droid.Controls.ScrollWheel
{
    /// <summary>
    /// A wheel of adapter items with one current item. Scrolling moves the current item one step
    /// at a time: ScrollUpdateEvent reports each item passed, ScrollingUpdateEvent the item where
    /// the scroll ends. A cyclic wheel wraps round at its ends, any other stops there.
    /// </summary>
    public abstract class AbstractWheel : View
    {
        private readonly List<IOnWheelClickedListener> _clickingListeners = new List<IOnWheelClickedListener>();
        private AbstractWheelAdapter _viewAdapter;
        private int _currentItem;
        private bool _isCyclic;

        public event Action<int> ScrollUpdateEvent;

        public event Action<int> ScrollingUpdateEvent;

        protected AbstractWheel(Context context) : base(context)
        {
        }

        public void SetViewAdapter(AbstractWheelAdapter viewAdapter)
        {
            _viewAdapter = viewAdapter;
            _currentItem = 0;
        }

        public void SetCyclic(bool isCyclic)
        {
            _isCyclic = isCyclic;
        }

        public int GetCurrentItem()
        {
            return _currentItem;
        }

        /// <summary>
        /// An index outside the items wraps round on a cyclic wheel and is ignored on any other.
        /// </summary>
        public void SetCurrentItem(int index)
        {
            var index2 = ToItemIndex(index);
            if (index2 >= 0)
            {
                _currentItem = index2;
            }
        }

        public void AddClickingListener(IOnWheelClickedListener listener)
        {
            _clickingListeners.Add(listener);
        }

        /// <summary>
        /// A touch scroll by the given number of items (negative: back).
        /// </summary>
        public void Scroll(int items)
        {
            var step = Math.Sign(items);
            for (var i = 0; i != items; i += step)
            {
                var next = ToItemIndex(_currentItem + step);
                if (next < 0)
                {
                    break;
                }
                _currentItem = next;
                ScrollUpdateEvent?.Invoke(_currentItem);
            }
            ScrollingUpdateEvent?.Invoke(_currentItem);
        }

        /// <summary>
        /// A tap on the item at the given index.
        /// </summary>
        public void PerformItemClick(int itemIndex)
        {
            foreach (var listener in _clickingListeners.ToArray())
            {
                listener.OnItemClicked(this, itemIndex);
            }
        }

        private int ToItemIndex(int index)
        {
            var count = _viewAdapter == null ? 0 : _viewAdapter.getItemsCount();
            if (count == 0)
            {
                return -1;
            }
            if (_isCyclic)
            {
                return ((index % count) + count) % count;
            }
            return index >= 0 && index < count ? index : -1;
        }
    }
}
