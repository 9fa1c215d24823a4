// Stands in for AndroidX.ViewPager.Widget (ViewPager, PagerAdapter) and AndroidX.Fragment.App's
// fragment pager adapters: nothing is drawn or swiped. A pager keeps the pages around its current
// item (OffscreenPageLimit on each side) instantiated through its adapter, destroys the others,
// and tells its listeners when the current item changes.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Database;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Java.Lang;

namespace AndroidX.ViewPager.Widget
{
    public abstract class PagerAdapter : Java.Lang.Object
    {
        public const int PositionUnchanged = -1;
        public const int PositionNone = -2;

        readonly List<DataSetObserver> observers = new List<DataSetObserver>();

        protected PagerAdapter()
        {
        }

        protected PagerAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public abstract int Count { get; }

        public abstract bool IsViewFromObject(View view, Java.Lang.Object @object);

        public virtual Java.Lang.Object InstantiateItem(ViewGroup container, int position)
            => throw new NotSupportedException("Required method instantiateItem was not overridden");

        public virtual void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
            => throw new NotSupportedException("Required method destroyItem was not overridden");

        public virtual int GetItemPosition(Java.Lang.Object @object) => PositionUnchanged;

        public virtual ICharSequence GetPageTitleFormatted(int position) => null;

        public string GetPageTitle(int position) => GetPageTitleFormatted(position)?.ToString();

        public virtual void StartUpdate(ViewGroup container)
        {
        }

        public virtual void FinishUpdate(ViewGroup container)
        {
        }

        public virtual void SetPrimaryItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
        }

        public virtual void RegisterDataSetObserver(DataSetObserver observer)
        {
            lock (observers)
                observers.Add(observer);
        }

        public virtual void UnregisterDataSetObserver(DataSetObserver observer)
        {
            lock (observers)
                observers.Remove(observer);
        }

        public virtual void NotifyDataSetChanged()
        {
            DataSetObserver[] current;
            lock (observers)
                current = observers.ToArray();
            foreach (var observer in current)
                observer.OnChanged();
        }
    }

    public class ViewPager : ViewGroup
    {
        public interface IOnPageChangeListener : IJavaObject
        {
            void OnPageScrollStateChanged(int state);
            void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels);
            void OnPageSelected(int position);
        }

        public class PageSelectedEventArgs : EventArgs
        {
            public PageSelectedEventArgs(int position) => Position = position;

            public int Position { get; }
        }

        sealed class Observer : DataSetObserver
        {
            readonly ViewPager pager;

            public Observer(ViewPager pager) => this.pager = pager;

            public override void OnChanged() => pager.DataSetChanged();
        }

        readonly List<IOnPageChangeListener> listeners = new List<IOnPageChangeListener>();
        readonly Dictionary<int, Java.Lang.Object> items = new Dictionary<int, Java.Lang.Object>();
        readonly Observer observer;
        IOnPageChangeListener onlyListener;
        PagerAdapter adapter;
        int offscreenPageLimit = 1;

        public ViewPager(Context context) : this(context, null)
        {
        }

        public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs) => observer = new Observer(this);

        protected ViewPager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) => observer = new Observer(this);

        public int CurrentItem
        {
            get => currentItem;
            set => SetCurrentItem(value);
        }

        int currentItem;

        public int OffscreenPageLimit
        {
            get => offscreenPageLimit;
            set
            {
                offscreenPageLimit = System.Math.Max(1, value);
                Populate();
            }
        }

        public virtual PagerAdapter Adapter
        {
            get => adapter;
            set
            {
                if (adapter != null)
                {
                    adapter.UnregisterDataSetObserver(observer);
                    DestroyAll();
                }
                adapter = value;
                currentItem = 0;
                adapter?.RegisterDataSetObserver(observer);
                Populate();
            }
        }

        public event EventHandler<PageSelectedEventArgs> PageSelected;

        public void AddOnPageChangeListener(IOnPageChangeListener listener) => listeners.Add(listener);

        public void RemoveOnPageChangeListener(IOnPageChangeListener listener) => listeners.Remove(listener);

        public void SetOnPageChangeListener(IOnPageChangeListener listener) => onlyListener = listener;

        /// <summary>
        /// smoothScroll is ignored here; the real ViewPager animates the move to the page when it
        /// is true.
        /// </summary>
        public virtual void SetCurrentItem(int item, bool smoothScroll) => SetCurrentItem(item);

        /// <summary>Moves to the page (kept within the adapter's count); a change tells the listeners.</summary>
        public virtual void SetCurrentItem(int item)
        {
            var count = adapter?.Count ?? 0;
            item = count == 0 ? 0 : System.Math.Max(0, System.Math.Min(count - 1, item));
            if (item == CurrentItem && items.Count > 0)
                return;
            currentItem = item;
            Populate();
            if (count == 0)
                return;
            // Only OnPageSelected is raised in this stub; the real pager also calls OnPageScrolled
            // and OnPageScrollStateChanged while a page moves.
            foreach (var listener in listeners.ToArray().Append(onlyListener).Where(l => l != null))
                listener.OnPageSelected(item);
            PageSelected?.Invoke(this, new PageSelectedEventArgs(item));
        }

        void Populate()
        {
            if (adapter == null)
                return;
            var count = adapter.Count;
            adapter.StartUpdate(this);
            foreach (var position in items.Keys.Where(p => p < CurrentItem - offscreenPageLimit || p > CurrentItem + offscreenPageLimit || p >= count).ToList())
            {
                adapter.DestroyItem(this, position, items[position]);
                items.Remove(position);
            }
            for (int position = System.Math.Max(0, CurrentItem - offscreenPageLimit); position <= System.Math.Min(count - 1, CurrentItem + offscreenPageLimit); position++)
                if (!items.ContainsKey(position))
                    items[position] = adapter.InstantiateItem(this, position);
            if (items.TryGetValue(CurrentItem, out var primary))
                adapter.SetPrimaryItem(this, CurrentItem, primary);
            adapter.FinishUpdate(this);
        }

        void DestroyAll()
        {
            adapter.StartUpdate(this);
            foreach (var item in items)
                adapter.DestroyItem(this, item.Key, item.Value);
            items.Clear();
            adapter.FinishUpdate(this);
        }

        /// <summary>Items whose adapter says PositionNone are destroyed and made again.</summary>
        void DataSetChanged()
        {
            adapter.StartUpdate(this);
            foreach (var item in items.ToList())
            {
                var position = adapter.GetItemPosition(item.Value);
                if (position == PagerAdapter.PositionNone)
                {
                    adapter.DestroyItem(this, item.Key, item.Value);
                    items.Remove(item.Key);
                }
            }
            adapter.FinishUpdate(this);
            var count = adapter.Count;
            if (CurrentItem >= count)
                currentItem = System.Math.Max(0, count - 1);
            Populate();
        }
    }
}

namespace AndroidX.Fragment.App
{
    using AndroidX.ViewPager.Widget;

    /// <summary>Pages that are fragments: each page's fragment is added to the pager's container.</summary>
    public abstract class FragmentStatePagerAdapter : PagerAdapter
    {
        public const int BehaviorSetUserVisibleHint = 0;
        public const int BehaviorResumeOnlyCurrentFragment = 1;

        readonly FragmentManager manager;

        protected FragmentStatePagerAdapter(FragmentManager fm) : this(fm, BehaviorSetUserVisibleHint)
        {
        }

        /// <summary>
        /// behavior is ignored here. With BehaviorResumeOnlyCurrentFragment, the real adapter keeps
        /// every page but the current one no further than started.
        /// </summary>
        protected FragmentStatePagerAdapter(FragmentManager fm, int behavior) => manager = fm;

        public abstract Fragment GetItem(int position);

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            var fragment = GetItem(position);
            manager.Add(container, fragment);
            return fragment;
        }

        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            if (@object is Fragment fragment)
                manager.Remove(fragment);
        }

        public override bool IsViewFromObject(View view, Java.Lang.Object @object) => (@object as Fragment)?.View == view;
    }

    /// <summary>
    /// This behaves like the state adapter here, removing pages that fall out of range. The real
    /// FragmentPagerAdapter only detaches them and reattaches the same fragment later.
    /// </summary>
    public abstract class FragmentPagerAdapter : FragmentStatePagerAdapter
    {
        protected FragmentPagerAdapter(FragmentManager fm) : base(fm)
        {
        }

        protected FragmentPagerAdapter(FragmentManager fm, int behavior) : base(fm, behavior)
        {
        }
    }
}
