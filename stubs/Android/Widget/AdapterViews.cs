// Stands in for Android.Widget's adapters and adapter views of Mono.Android (BaseAdapter,
// AdapterView, AbsListView, ListView, GridView): a list view builds one child view per item of
// its adapter, again whenever the adapter's data changes, stacking them 100 px apart (nothing is
// measured here); an item can be clicked through PerformItemClick.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Database;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public enum ChoiceMode
    {
        None = 0,
        Single = 1,
        Multiple = 2
    }

    public enum ScrollState
    {
        Idle = 0,
        TouchScroll = 1,
        Fling = 2
    }

    public interface IAdapter : IJavaObject
    {
        int Count { get; }
        Java.Lang.Object GetItem(int position);
        long GetItemId(int position);
        View GetView(int position, View convertView, ViewGroup parent);
        int GetItemViewType(int position);
        int ViewTypeCount { get; }
        void RegisterDataSetObserver(DataSetObserver observer);
        void UnregisterDataSetObserver(DataSetObserver observer);
    }

    public interface IListAdapter : IAdapter
    {
    }

    public interface ISpinnerAdapter : IAdapter
    {
    }

    public interface ISectionIndexer : IJavaObject
    {
        Java.Lang.Object[] GetSections();
        int GetPositionForSection(int sectionIndex);
        int GetSectionForPosition(int position);
    }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        readonly List<DataSetObserver> observers = new List<DataSetObserver>();

        protected BaseAdapter()
        {
        }

        protected BaseAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public abstract int Count { get; }

        public abstract Java.Lang.Object GetItem(int position);

        public abstract long GetItemId(int position);

        public abstract View GetView(int position, View convertView, ViewGroup parent);

        public virtual int GetItemViewType(int position) => 0;

        public virtual int ViewTypeCount => 1;

        public virtual bool HasStableIds => false;

        public virtual bool IsEmpty => Count == 0;

        public virtual bool AreAllItemsEnabled() => true;

        public virtual bool IsEnabled(int position) => true;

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

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }

        public override Java.Lang.Object GetItem(int position) => this[position] as Java.Lang.Object;
    }

    public abstract class AdapterView : ViewGroup
    {
        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id)
            {
                Parent = parent;
                View = view;
                Position = position;
                Id = id;
            }

            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }

        public class ItemLongClickEventArgs : ItemClickEventArgs
        {
            public ItemLongClickEventArgs(bool handled, AdapterView parent, View view, int position, long id)
                : base(parent, view, position, id) => Handled = handled;

            public bool Handled { get; set; }
        }

        public const int InvalidPosition = -1;

        protected AdapterView(Context context) : base(context)
        {
        }

        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected AdapterView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected AdapterView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public event EventHandler<ItemClickEventArgs> ItemClick;
        public event EventHandler<ItemLongClickEventArgs> ItemLongClick;

        /// <summary>
        /// Always 0 in this stub, since nothing scrolls; on Android it is the adapter position of
        /// the first child on screen.
        /// </summary>
        public int FirstVisiblePosition => 0;

        public int SelectedItemPosition { get; private set; } = InvalidPosition;

        public virtual void SetSelection(int position) => SelectedItemPosition = position;

        /// <summary>A tap on the item at the position.</summary>
        public virtual bool PerformItemClick(View view, int position, long id)
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs(this, view, position, id));
            return ItemClick != null;
        }

        public bool PerformItemLongClick(View view, int position, long id)
        {
            var args = new ItemLongClickEventArgs(true, this, view, position, id);
            ItemLongClick?.Invoke(this, args);
            return ItemLongClick != null && args.Handled;
        }
    }

    public abstract class AbsListView : AdapterView
    {
        internal const int ItemHeight = 100;

        public new class LayoutParams : ViewGroup.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }
        }

        public interface IOnScrollListener : IJavaObject
        {
            void OnScroll(AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount);
            void OnScrollStateChanged(AbsListView view, ScrollState scrollState);
        }

        sealed class Observer : DataSetObserver
        {
            readonly AbsListView list;

            public Observer(AbsListView list) => this.list = list;

            public override void OnChanged() => list.Populate();
        }

        IListAdapter adapter;
        readonly Observer observer;
        IOnScrollListener scrollListener;

        protected AbsListView(Context context) : this(context, null)
        {
        }

        protected AbsListView(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        protected AbsListView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            observer = new Observer(this);
        }

        protected AbsListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            observer = new Observer(this);
        }

        public class ScrollEventArgs : EventArgs
        {
            public ScrollEventArgs(AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount)
            {
                View = view;
                FirstVisibleItem = firstVisibleItem;
                VisibleItemCount = visibleItemCount;
                TotalItemCount = totalItemCount;
            }

            public AbsListView View { get; }
            public int FirstVisibleItem { get; }
            public int VisibleItemCount { get; }
            public int TotalItemCount { get; }
        }

        public event EventHandler<ScrollEventArgs> Scroll;

        public ChoiceMode ChoiceMode { get; set; }

        public virtual IListAdapter Adapter
        {
            get => adapter;
            set
            {
                adapter?.UnregisterDataSetObserver(observer);
                adapter = value;
                adapter?.RegisterDataSetObserver(observer);
                Populate();
            }
        }

        public void SetOnScrollListener(IOnScrollListener l) => scrollListener = l;

        /// <summary>
        /// The y offset is ignored in this stub; Android places the item y pixels below the list's
        /// top.
        /// </summary>
        public void SetSelectionFromTop(int position, int y) => SetSelection(position);

        /// <summary>The position of the item shown at (x, y), or InvalidPosition.</summary>
        public int PointToPosition(int x, int y)
        {
            // Only y is tested here; Android's version checks that the child's whole frame
            // contains both x and y.
            for (int i = 0; i < ChildCount; i++)
            {
                var child = GetChildAt(i);
                if (y >= child.Top && y < child.Bottom)
                    return FirstVisiblePosition + i;
            }
            return InvalidPosition;
        }

        /// <summary>One child view per item, the adapter's views, stacked from the top.</summary>
        void Populate()
        {
            var old = new List<View>();
            for (int i = 0; i < ChildCount; i++)
                old.Add(GetChildAt(i));
            RemoveAllViews();
            var count = adapter?.Count ?? 0;
            for (int i = 0; i < count; i++)
            {
                // Unlike Android, which makes views only for the items that fit on screen and
                // hands back a recycled view only of the same view type, this stub builds a view
                // for every item and passes the old child at the same index whatever its type.
                var child = adapter.GetView(i, i < old.Count ? old[i] : null, this);
                if (child == null)
                    continue;
                AddView(child);
                child.Layout(0, i * ItemHeight, Width, (i + 1) * ItemHeight);
            }
            scrollListener?.OnScroll(this, FirstVisiblePosition, ChildCount, count);
            Scroll?.Invoke(this, new ScrollEventArgs(this, FirstVisiblePosition, ChildCount, count));
        }

        public override bool PerformItemClick(View view, int position, long id)
        {
            // In Single mode this stub moves the selection; Android instead marks the item
            // checked, and it also tracks checked items in Multiple mode, which is ignored here.
            if (ChoiceMode == ChoiceMode.Single)
                SetSelection(position);
            return base.PerformItemClick(view, position, id);
        }
    }

    public class ListView : AbsListView
    {
        public ListView(Context context) : base(context)
        {
        }

        public ListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ListView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected ListView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public bool ItemsCanFocus { get; set; }
    }

    public class GridView : AbsListView
    {
        public GridView(Context context) : base(context)
        {
        }

        public GridView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public GridView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected GridView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Only kept: Populate still stacks every item in one column, whereas Android's GridView
        /// lays the items out in this many columns.
        /// </summary>
        public int NumColumns { get; set; } = 1;
    }
}

namespace Android.Database
{
    public abstract class DataSetObserver : Java.Lang.Object
    {
        public virtual void OnChanged()
        {
        }

        public virtual void OnInvalidated()
        {
        }
    }
}
