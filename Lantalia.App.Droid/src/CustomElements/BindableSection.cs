/*
 * Keeps a CrossUI section's rows in step with a bound items source. Setting ItemsSource disposes
 * the old change subscription, stores the new source, subscribes weakly when it raises
 * collection-change events, and rebuilds the rows. Each change event then rebuilds the whole
 * section. A rebuild creates one template element per item with that item as its DataContext, and
 * fills the section with SubSettingsElement rows that take each template's caption.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using MvvmCross.Platform.Platform;
using MvvmCross.Platform.WeakSubscription;
using MvvmCross.Binding;
using MvvmCross.Binding.Attributes;
using CrossUI.Droid;
using CrossUI.Droid.Dialog.Elements;

namespace Lantalia.App.Droid.CustomElements
{
    public class BindableSection<TElementTemplate>
        : Section where TElementTemplate : Element, IBindableElement
    {
        private IEnumerable _itemsSource;

        private MvxNotifyCollectionChangedEventSubscription _subscription;
        private string _headerText;


        public BindableSection()
        {
        }

        public BindableSection(string caption)
            : base(caption)
        {
            _headerText = caption;
        }

        /// <summary>
        /// MvvmCross sets this property to null when the binding is torn down, which runs
        /// SetItemsSource(null) and disposes the subscription.
        /// </summary>
        [MvxSetToNullAfterBinding]
        public IEnumerable ItemsSource
        {
            get { return _itemsSource; }
            set { SetItemsSource(value); }
        }

        protected virtual void SetItemsSource(IEnumerable value)
        {
            // Setting the same reference again does nothing, so there is no rebuild and no second
            // subscription.
            if (_itemsSource == value)
                return;

            if (_subscription != null)
            {
                // The old subscription is disposed before the field changes, so the previous
                // collection stops triggering rebuilds.
                _subscription.Dispose();
                _subscription = null;
            }

            _itemsSource = value;

            if (_itemsSource != null && !(_itemsSource is IList))
                MvxBindingTrace.Trace(MvxTraceLevel.Warning, "Binding to IEnumerable rather than IList - this can be inefficient, especially for large lists");

            var newItemsSource = _itemsSource as INotifyCollectionChanged;
            // A weak subscription means the source collection's event does not keep this section
            // alive.
            if (newItemsSource != null)
                _subscription = newItemsSource.WeakSubscribe(OnItemsSourceCollectionChanged);

            NotifyDataSetChanged();
        }

        private void OnItemsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            NotifyDataSetChanged();
        }

        private void NotifyDataSetChanged()
        {
            // With a null source the current rows are left in place, but
            // HandleElementsChangedEvent is still raised.
            if (_itemsSource != null)
            {
                var newElements = new List<Element>();
                foreach (var dataContext in _itemsSource)
                {
                    var element = Activator.CreateInstance<TElementTemplate>();
                    element.DataContext = dataContext;
                    newElements.Add(element);
                }

                // Elements is cleared only after every template has been built, so an exception
                // while creating one leaves the old rows untouched.
                Elements.Clear();

                foreach (var element in newElements)
                {
                    // Only each template's Caption carries over: the rows shown are
                    // SubSettingsElements, not the templates themselves.
                    Elements.Add(new SubSettingsElement(element.Caption, "SettingsRecipientsStringElement"));
                }
            }

            HandleElementsChangedEvent();
        }
    }
}
