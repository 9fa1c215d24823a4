// Stands in for MvvmCross 5's Android list binding (MvvmCross.Binding.Droid.Views): adapters that
// hold an items source (following INotifyCollectionChanged) and make one bound row view per item
// from an item template, and the list, grid and linear layout views that use them. Nothing is
// drawn: a row is a frame whose binding context holds its item. Layout attributes are not read
// here, so a view's item template id is 0 until the code sets one.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Platform.Core;

namespace MvvmCross.Binding.Droid.Views
{
    public interface IMvxLayoutInflater
    {
        LayoutInflater LayoutInflater { get; }
    }

    public interface IMvxListItemView : IMvxDataConsumer
    {
        int TemplateId { get; }
    }

    public interface IMvxAdapter : IListAdapter
    {
        IEnumerable ItemsSource { get; set; }
        int ItemTemplateId { get; set; }
        object GetRawItem(int position);
    }

    public interface IMvxAdapterWithChangedEvent : IMvxAdapter
    {
        event EventHandler<NotifyCollectionChangedEventArgs> DataSetChanged;
    }

    public interface IMvxWithChangeAdapter
    {
        IMvxAdapterWithChangedEvent Adapter { get; }
    }

    public static class MvxAttributeHelpers
    {
        /// <summary>The MvxItemTemplate attribute; no layout attributes are read here.</summary>
        public static int ReadListItemTemplateId(Context context, IAttributeSet attrs) => 0;
    }

    /// <summary>One row: a frame with its own binding context, whose data context is the item.</summary>
    public class MvxListItemView : FrameLayout, IMvxListItemView, IMvxBindingContextOwner
    {
        public MvxListItemView(Context context, IMvxLayoutInflater layoutInflater, object dataContext, int templateId)
            : base(context)
        {
            TemplateId = templateId;
            var bindingContext = new MvxAndroidBindingContext(context, layoutInflater, dataContext);
            BindingContext = bindingContext;
            bindingContext.BindingInflate(templateId, this);
        }

        public IMvxBindingContext BindingContext { get; set; }

        public int TemplateId { get; }

        public object DataContext
        {
            get => BindingContext.DataContext;
            set => BindingContext.DataContext = value;
        }
    }

    public class MvxAdapter : BaseAdapter, IMvxAdapter
    {
        private IEnumerable _itemsSource;
        private INotifyCollectionChanged _subscribed;
        private int _itemTemplateId;

        /// <summary>
        /// Rows get a fresh context with no layout inflater holder, whereas MvvmCross's adapter
        /// takes the binding context that is current while its view is inflated.
        /// </summary>
        public MvxAdapter(Context context) : this(context, new MvxAndroidBindingContext(context, null))
        {
        }

        public MvxAdapter(Context context, IMvxAndroidBindingContext bindingContext)
        {
            Context = context;
            BindingContext = bindingContext;
        }

        protected MvxAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        protected Context Context { get; }

        protected IMvxAndroidBindingContext BindingContext { get; }

        [MvxSetToNullAfterBinding]
        public IEnumerable ItemsSource
        {
            get => _itemsSource;
            set => SetItemsSource(value);
        }

        public int ItemTemplateId
        {
            get => _itemTemplateId;
            set
            {
                if (_itemTemplateId == value)
                    return;
                _itemTemplateId = value;
                if (_itemsSource != null)
                    NotifyDataSetChanged();
            }
        }

        protected virtual void SetItemsSource(IEnumerable value)
        {
            if (ReferenceEquals(_itemsSource, value))
                return;
            if (_subscribed != null)
                _subscribed.CollectionChanged -= OnItemsSourceCollectionChanged;
            _itemsSource = value;
            _subscribed = value as INotifyCollectionChanged;
            if (_subscribed != null)
                _subscribed.CollectionChanged += OnItemsSourceCollectionChanged;
            NotifyDataSetChanged();
        }

        private void OnItemsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => NotifyDataSetChanged(e);

        public virtual void NotifyDataSetChanged(NotifyCollectionChangedEventArgs e) => base.NotifyDataSetChanged();

        public override int Count => _itemsSource?.Cast<object>().Count() ?? 0;

        public virtual object GetRawItem(int position) => _itemsSource?.Cast<object>().ElementAtOrDefault(position);

        public override Java.Lang.Object GetItem(int position) => GetRawItem(position) as Java.Lang.Object;

        public override long GetItemId(int position) => position;

        public override View GetView(int position, View convertView, ViewGroup parent) => GetView(position, convertView, parent, ItemTemplateId);

        protected virtual View GetView(int position, View convertView, ViewGroup parent, int templateId)
            => GetBindableView(convertView, GetRawItem(position), templateId);

        /// <summary>A row for the item: the recycled row when it has this template, else a new one.</summary>
        protected virtual View GetBindableView(View convertView, object source, int templateId)
        {
            if (convertView is IMvxListItemView row && row.TemplateId == templateId)
            {
                row.DataContext = source;
                return convertView;
            }
            return new MvxListItemView(Context, BindingContext, source, templateId);
        }
    }

    public class MvxAdapterWithChangedEvent : MvxAdapter, IMvxAdapterWithChangedEvent
    {
        public MvxAdapterWithChangedEvent(Context context) : base(context)
        {
        }

        public event EventHandler<NotifyCollectionChangedEventArgs> DataSetChanged;

        public override void NotifyDataSetChanged(NotifyCollectionChangedEventArgs e)
        {
            base.NotifyDataSetChanged(e);
            DataSetChanged?.Invoke(this, e);
        }
    }

    public class MvxListView : ListView
    {
        public MvxListView(Context context, IAttributeSet attrs) : this(context, attrs, new MvxAdapter(context))
        {
        }

        public MvxListView(Context context, IAttributeSet attrs, IMvxAdapter adapter) : base(context, attrs)
        {
            adapter.ItemTemplateId = MvxAttributeHelpers.ReadListItemTemplateId(context, attrs);
            Adapter = adapter;
        }

        public new IMvxAdapter Adapter
        {
            get => base.Adapter as IMvxAdapter;
            set
            {
                var existing = Adapter;
                if (existing == value)
                    return;
                if (existing != null && value != null)
                {
                    value.ItemsSource = existing.ItemsSource;
                    value.ItemTemplateId = existing.ItemTemplateId;
                }
                base.Adapter = value;
            }
        }

        [MvxSetToNullAfterBinding]
        public IEnumerable ItemsSource
        {
            get => Adapter.ItemsSource;
            set => Adapter.ItemsSource = value;
        }

        public int ItemTemplateId
        {
            get => Adapter.ItemTemplateId;
            set => Adapter.ItemTemplateId = value;
        }
    }

    public class MvxGridView : GridView
    {
        public MvxGridView(Context context, IAttributeSet attrs) : this(context, attrs, new MvxAdapter(context))
        {
        }

        public MvxGridView(Context context, IAttributeSet attrs, IMvxAdapter adapter) : base(context, attrs)
        {
            adapter.ItemTemplateId = MvxAttributeHelpers.ReadListItemTemplateId(context, attrs);
            Adapter = adapter;
        }

        public new IMvxAdapter Adapter
        {
            get => base.Adapter as IMvxAdapter;
            set
            {
                var existing = Adapter;
                if (existing == value)
                    return;
                if (existing != null && value != null)
                {
                    value.ItemsSource = existing.ItemsSource;
                    value.ItemTemplateId = existing.ItemTemplateId;
                }
                base.Adapter = value;
            }
        }

        [MvxSetToNullAfterBinding]
        public IEnumerable ItemsSource
        {
            get => Adapter.ItemsSource;
            set => Adapter.ItemsSource = value;
        }

        public int ItemTemplateId
        {
            get => Adapter.ItemTemplateId;
            set => Adapter.ItemTemplateId = value;
        }
    }

    /// <summary>A linear layout holding one child view per item, rebuilt when the items change.</summary>
    public class MvxLinearLayout : LinearLayout, IMvxWithChangeAdapter
    {
        public MvxLinearLayout(Context context, IAttributeSet attrs) : this(context, attrs, new MvxAdapterWithChangedEvent(context))
        {
        }

        public MvxLinearLayout(Context context, IAttributeSet attrs, IMvxAdapterWithChangedEvent adapter) : base(context, attrs)
        {
            adapter.ItemTemplateId = MvxAttributeHelpers.ReadListItemTemplateId(context, attrs);
            Adapter = adapter;
            adapter.DataSetChanged += (sender, e) => Refill();
        }

        public IMvxAdapterWithChangedEvent Adapter { get; }

        [MvxSetToNullAfterBinding]
        public IEnumerable ItemsSource
        {
            get => Adapter.ItemsSource;
            set => Adapter.ItemsSource = value;
        }

        public int ItemTemplateId
        {
            get => Adapter.ItemTemplateId;
            set => Adapter.ItemTemplateId = value;
        }

        private void Refill()
        {
            // Every change, even a single add, rebuilds all rows, so no row view is kept across a
            // change; MvvmCross's MvxLinearLayout adds, removes or moves just the affected
            // children.
            RemoveAllViews();
            for (var i = 0; i < Adapter.Count; i++)
                AddView(Adapter.GetView(i, null, this));
        }
    }
}
