/*
 * A GridView for MvvmCross binding. It exposes its adapter's ItemsSource and ItemTemplateId, and
 * routes item clicks and long clicks to bindable ICommand properties. It reports pull gestures: a
 * touch over-scroll with negative deltaY raises OverScrolled, and reaching the Idle or Fling
 * scroll state raises OverScrollCanceled. RefreshActivated and RefreshCompleted fire only when
 * OnRefreshActivated or OnRefreshCompleted is called on the view.
 */
using System;
using System.Windows.Input;
using Android.Content;
using Android.Util;
using Android.Widget;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.Droid.Views;

namespace Lantalia.App.Droid.Controls
{
    public class OverscrollGridView : GridView, AbsListView.IOnScrollListener
    {
        /// <summary>
        /// Records that the base ItemClick event already has the command-forwarding handler, so
        /// reassigning the command never adds a second handler.
        /// </summary>
        private bool _itemClickOverloaded;

        private bool _itemLongClickOverloaded;

        private ICommand _itemClick;

        private ICommand _itemLongClick;

        public event Action<int> OverScrolled;

        public event Action OverScrollCanceled;

        public event EventHandler RefreshActivated;

        public event EventHandler RefreshCompleted;

        /// <summary>
        /// Setting a different adapter carries the old adapter's ItemsSource and template id over
        /// to it, so the displayed items survive the swap. Setting the same instance does nothing.
        /// </summary>
        public new IMvxAdapter Adapter
        {
            get => base.Adapter as IMvxAdapter;

            set
            {
                if (Adapter == value)
                {
                    return;
                }

                var oldAdapter = Adapter;

                if (oldAdapter != null && value != null)
                {
                    value.ItemsSource = oldAdapter.ItemsSource;
                    value.ItemTemplateId = oldAdapter.ItemTemplateId;
                }

                base.Adapter = value;
            }
        }

        /// <summary>
        /// Hides the base ItemClick event with a bindable command. Assigning any non-null command
        /// hooks the base event once.
        /// </summary>
        public new ICommand ItemClick
        {
            get => _itemClick;
            set
            {
                _itemClick = value;

                if (_itemClick != null) EnsureItemClickOverloaded();
            }
        }

        public new ICommand ItemLongClick
        {
            get => _itemLongClick;
            set
            {
                _itemLongClick = value;

                if (_itemLongClick != null) EnsureItemLongClickOverloaded();
            }
        }

        /// <summary>
        /// Reads and writes go straight to the current adapter.
        /// </summary>
        [MvxSetToNullAfterBinding]
        public System.Collections.IEnumerable ItemsSource
        {
            get => Adapter.ItemsSource;
            set => Adapter.ItemsSource = value;
        }

        public int ItemTemplateId
        {
            get => Adapter.ItemTemplateId;
            set => Adapter.ItemTemplateId = value;
        }

        public OverscrollGridView(Context context) : base(context)
        {
            Initialize();
        }

        /// <summary>
        /// Unlike the two-argument constructor, this one and the context-only one create no
        /// MvxAdapter. They only register the scroll listener.
        /// </summary>
        public OverscrollGridView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize();
        }

        /// <summary>
        /// Supplies a fresh MvxAdapter, so grids inflated from XML get a bound adapter by default.
        /// </summary>
        public OverscrollGridView(Context context, IAttributeSet attrs) : this(context, attrs, new MvxAdapter(context))
        {
        }

        public OverscrollGridView(Context context, IAttributeSet attrs, IMvxAdapter adapter) : base(context, attrs)
        {
            if (adapter == null)
            {
                // With a null adapter, the constructor returns here without reading the template
                // id and without registering the scroll listener.
                return;
            }

            // The item template id comes from the layout attributes and is set before the adapter
            // is attached.
            var listItemTemplateId = MvxAttributeHelpers.ReadListItemTemplateId(context, attrs);
            adapter.ItemTemplateId = listItemTemplateId;

            Adapter = adapter;

            Initialize();
        }

        public void OnScroll(AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount)
        {
        }

        public void OnScrollStateChanged(AbsListView view, ScrollState scrollState)
        {
            if (OverScrollCanceled == null)
                return;

            // Idle or Fling ends the user's drag, so any pending over-scroll gesture is reported
            // as canceled.
            if (scrollState == ScrollState.Idle || scrollState == ScrollState.Fling)
                OverScrollCanceled();
        }

        public void OnRefreshCompleted() => RefreshCompleted?.Invoke(this, EventArgs.Empty);

        public void OnRefreshActivated() => RefreshActivated?.Invoke(this, EventArgs.Empty);

        protected virtual void ExecuteCommandOnItem(ICommand command, int position)
        {
            if (command == null)
            {
                return;
            }

            // The item is taken from the adapter's raw data at the clicked position. A null item,
            // or a command whose CanExecute returns false, leaves the click without effect.
            var item = Adapter.GetRawItem(position);
            if (item == null)
            {
                return;
            }

            if (!command.CanExecute(item))
            {
                return;
            }

            command.Execute(item);
        }

        protected override bool OverScrollBy(int deltaX, int deltaY, int scrollX, int scrollY, int scrollRangeX, int scrollRangeY, int maxOverScrollX, int maxOverScrollY, bool isTouchEvent)
        {
            // Only touch-driven over-scrolls with negative deltaY are reported, and the delta is
            // passed through unchanged. The base over-scroll handling always runs afterwards.
            if (OverScrolled != null & isTouchEvent && deltaY < 0)
            {
                OverScrolled(deltaY);
            }

            return base.OverScrollBy(deltaX, deltaY, scrollX, scrollY, scrollRangeX, scrollRangeY, maxOverScrollX,
                maxOverScrollY, isTouchEvent);
        }

        private void EnsureItemClickOverloaded()
        {
            if (_itemClickOverloaded)
            {
                return;
            }

            _itemClickOverloaded = true;

            // The handler reads the ItemClick property at click time, so a command assigned later
            // is used without subscribing again.
            base.ItemClick += (sender, args) => ExecuteCommandOnItem(ItemClick, args.Position);
        }

        private void EnsureItemLongClickOverloaded()
        {
            if (_itemLongClickOverloaded)
            {
                return;
            }

            _itemLongClickOverloaded = true;

            base.ItemLongClick += (sender, args) => ExecuteCommandOnItem(ItemLongClick, args.Position);
        }

        private void Initialize()
        {
            // Registers this view as its own scroll listener, which is what makes
            // OnScrollStateChanged fire.
            SetOnScrollListener(this);
        }
    }
}
