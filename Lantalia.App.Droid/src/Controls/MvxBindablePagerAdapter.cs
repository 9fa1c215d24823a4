/*
 * Feeds a ViewPager from a bindable items source, one MvxListItemView per item made from
 * ItemTemplateId with its item as data context. Setting ItemsSource moves the collection-changed
 * subscription to the new source and refreshes the pager. Later changes to the collection refresh
 * it again. Count and GetRawItem walk the source on every call, and each page's view is also the
 * key object the pager keeps for it.
 */
using System.Collections;
using System.Collections.Specialized;
using System.Linq;
using Android.Content;
using Android.Views;
using AndroidX.ViewPager.Widget;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;

namespace Lantalia.App.Droid.Controls
{
    /// <summary>
    /// Pager adapter that holds a bindable items source and makes one bound page per item from the
    /// item template, as MvxAdapter makes list rows.
    /// </summary>
    public class MvxBindablePagerAdapter : PagerAdapter
    {
        private IEnumerable _itemsSource;
        private INotifyCollectionChanged _subscribed;

        /// <summary>
        /// Makes its own binding context for the given context, with no data context.
        /// </summary>
        public MvxBindablePagerAdapter(Context context) : this(context, new MvxAndroidBindingContext(context, null))
        {
        }

        public MvxBindablePagerAdapter(Context context, IMvxAndroidBindingContext bindingContext)
        {
            Context = context;
            BindingContext = bindingContext;
        }

        protected Context Context { get; }

        protected IMvxAndroidBindingContext BindingContext { get; }

        public int ItemTemplateId { get; set; }

        /// <summary>
        /// MvvmCross sets this to null when the bindings are cleared; since that goes through
        /// SetItemsSource, it also drops the collection-changed handler.
        /// </summary>
        [MvxSetToNullAfterBinding]
        public IEnumerable ItemsSource
        {
            get => _itemsSource;
            set => SetItemsSource(value);
        }

        protected virtual void SetItemsSource(IEnumerable value)
        {
            // Unhooks the old source first, so a replaced collection no longer refreshes this
            // pager.
            if (_subscribed != null)
                _subscribed.CollectionChanged -= OnItemsSourceCollectionChanged;
            _itemsSource = value;
            _subscribed = value as INotifyCollectionChanged;
            if (_subscribed != null)
                _subscribed.CollectionChanged += OnItemsSourceCollectionChanged;
            NotifyDataSetChanged();
        }

        private void OnItemsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => NotifyDataSetChanged();

        /// <summary>
        /// Enumerates the whole source each time; a null source counts as zero pages.
        /// </summary>
        public override int Count => _itemsSource?.Cast<object>().Count() ?? 0;

        public virtual object GetRawItem(int position) => _itemsSource?.Cast<object>().ElementAtOrDefault(position);

        /// <summary>
        /// InstantiateItem hands back the view itself, so a view belongs to a key only when both
        /// are the same object.
        /// </summary>
        public override bool IsViewFromObject(View view, Java.Lang.Object @object) => view == @object;

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            // No view is passed for reuse, so each page gets a newly made bound view.
            var view = GetBindableView(null, GetRawItem(position), ItemTemplateId);
            container.AddView(view);
            return view;
        }

        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object) => container.RemoveView((View)@object);

        protected virtual View GetBindableView(View convertView, object source, int templateId)
        {
            // A given view is reused only if it was made from the same template; it keeps its
            // bindings and only its data context changes.
            if (convertView is IMvxListItemView row && row.TemplateId == templateId)
            {
                row.DataContext = source;
                return convertView;
            }
            return new MvxListItemView(Context, BindingContext, source, templateId);
        }
    }
}
