using System;
using System.Linq;
using Android.Runtime;
using Android.Database;
using Android.Views;
using Android.Widget;
using CrossUI.Droid.Dialog;
using CrossUI.Droid.Dialog.Elements;
using Java.Lang;

namespace Lantalia.App.Droid.ListDialogFragment
{
    /// <summary>
    /// MvvmCross does not support DialogFragments, as with this it cant mix the Dialog with the Fragment UI. Unfortunately
    /// elements within CrossUI require the Fragment functionality in MvvmCross to handle DataBinding, animations, and
    /// attaching/detaching. As a result we needed to create custom derived classes to handle Dialog and the MvvmCross effects
    /// of the attaching CrossUI elements and our custom controls
    /// 
    /// This the main control that handles all the CrossUI source, below the are some alterations had to be made to make it implement all the 
    /// correct methods and delegates to function in a Framework (and Dialog) environment. CrossUI is only a wrapper for Dialog.
    /// </summary>
    public class SmListDialogFragment : SmEventSourceDialogFragment
    {
        private DialogAdapter _dialogAdapter;

        private View _viewWithLastFocus;
        private bool _contentHasBeenSet;


        /// <summary>
        /// Initializes a new instance of the <see cref="SmListDialogFragment"/> class.
        /// </summary>
        public SmListDialogFragment()
        {
        }

        /// <summary>
        /// Raises the content changed event. Should be called when the view
        /// content has been changed, may be called multiple times after
        /// the view has been created.
        /// 
        /// this has been wrapped in the DialogFragment..as google havent made the
        /// dialogFragment java impl nice enough and CrossUI is a direct port
        /// 
        /// </summary>
        public void OnContentChanged()
        {
            // Handlers from an earlier call are removed first so repeated calls do not subscribe
            // them twice.
            if (_contentHasBeenSet && ListView != null)
            {
                ListView.ViewTreeObserver.GlobalFocusChange -= OnViewTreeObserverOnGlobalFocusChange;
                ListView.ViewTreeObserver.GlobalLayout -= OnViewTreeObserverOnGlobalLayout;
            }

            _contentHasBeenSet = true;

            // no idea why this doesn't work properly in the layout XML
            ListView.DescendantFocusability = DescendantFocusability.AfterDescendants;
            ListView.ItemsCanFocus = true;

            ListView.ViewTreeObserver.GlobalFocusChange += OnViewTreeObserverOnGlobalFocusChange;
            ListView.ViewTreeObserver.GlobalLayout += OnViewTreeObserverOnGlobalLayout;
        }

        /// <summary>
        /// After a layout pass, focus is given back to the last remembered child, and then the
        /// record is cleared so this happens only once.
        /// </summary>
        private void OnViewTreeObserverOnGlobalLayout(object sender, System.EventArgs args) {
            if (_viewWithLastFocus != null) {
                // not sure why this is so unreliable (at least when a Dialog is involved?)
                _viewWithLastFocus.RequestFocus();
                _viewWithLastFocus.RequestFocusFromTouch();
                _viewWithLastFocus = null;
            }
        }

        private void OnViewTreeObserverOnGlobalFocusChange(object sender, ViewTreeObserver.GlobalFocusChangeEventArgs args) {
            // If focus leaves the window, nothing is remembered.
            if (args.NewFocus == null) {
                _viewWithLastFocus = null;
                return;
            }

            // workaround to the fact that on a ListView all Views are actually children
            // because OnCreateView has to return a non-null View, and the ListView MUST have an id 
            // (for FindById() and Adapter to return any values?)
            if (args.NewFocus != ListView) {
                // Walks up the parent chain; it stops at null or at a parent that is its own
                // parent, which prevents an endless loop.
                for (var parent = args.NewFocus.Parent; parent != null && parent != parent.Parent; parent = parent.Parent) {
                    if (parent == ListView) {
                        _viewWithLastFocus = args.NewFocus;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the CrossUI.Droid.Dialog.Elements.RootElement which will be displayed in this frgement.
        /// </summary>
        /// <value>
        /// The Root element.
        /// </value>
        public RootElement Root
        {
            get
            {
                return _dialogAdapter == null ? null : _dialogAdapter.Root;
            }
            // The value must be non-null. Removing the handler before adding it keeps a repeated
            // assignment from doubling ValueChanged.
            set
            {
                // observe possible changes in layout caused by e.g. adding new sections/elements
                value.ValueChanged -= HandleValueChangedEvent;
                value.ValueChanged += HandleValueChangedEvent;

                if (_dialogAdapter != null)
                {
                    // Detaches the previous adapter from the list before a new one takes its
                    // place.
                    _dialogAdapter.DeregisterListView();
                }

                // Needs both Activity and ListView, so assign it only after the view exists.
                _dialogAdapter = new DialogAdapter(Activity, value, ListView);
                ListView.Adapter = _dialogAdapter;
            }
        }

        /// <summary>
        /// Subscribes the handler once per ValueElement existing at the time of the call; elements
        /// added later are not included, and calling twice subscribes twice.
        /// </summary>
        public void HandleValueChangedEvents(EventHandler eventHandler)
        {
            var valueElements = from section in Root.Sections
                from element in section
                where element is ValueElement
                select element as ValueElement;
            foreach (ValueElement valueElement in valueElements) {
                valueElement.ValueChanged += eventHandler;
            }
        }

        public event EventHandler ValueChanged;

        private void HandleValueChangedEvent(object sender, System.EventArgs args)
        {
            if (ValueChanged != null) {
                ValueChanged(sender, args);
            }
        }


        /// <summary>
        /// No non-configuration instance is retained; the custom list adapter
        /// handles orientation changes itself.
        /// </summary>
        /// <returns>
        /// always null
        /// </returns>
        public Java.Lang.Object OnRetainNonConfigurationInstance()
        {
            return null;
        }


        /// <summary>
        /// Does nothing until a Root has been assigned.
        /// </summary>
        public void ReloadData() {
            if(Root == null)
                return;

            _dialogAdapter.ReloadData();
        }
    }
}
