/*
 * Portrait zone list screen that shows the view model's zones either as a drag-to-reorder list or,
 * when the table is not editable, in a read-only layout. In edit mode a DragSortListView gets a
 * custom adapter and a drag listener. Dropping an item reorders the ZoneItems list, writes it back
 * to the view model's Zones and rebinds the list, and the action button asks the view model to
 * save the order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using DragSortClassLibrary;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Droid.Services;
using Lantalia.App.Droid.Views;

namespace Lantalia.App.Droid.Views
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class SettingsZoneListView : MvxActivity
    {
        /// <summary>
        /// Assigned only in edit mode; it stays null with the read-only layout.
        /// </summary>
        private DragSortListView _listView;

        /// <summary>
        /// Working list for reordering; OnCreate replaces the empty starting list with the view
        /// model's Zones, and each drop swaps in a new list.
        /// </summary>
        public List<SettingsZoneViewModel> ZoneItems { get; set; } = new List<SettingsZoneViewModel>();

        new public SettingsZoneListViewModel ViewModel
        {
            get => base.ViewModel as SettingsZoneListViewModel;
            set => base.ViewModel = value;
        }

        public override void OnBackPressed()
        {
            ViewModel.CloseView();
            base.OnBackPressed();
        }
        
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            
            // Resize on keyboard is set in code here because this activity's attribute does not
            // set it.
            Window.SetSoftInputMode(SoftInput.AdjustResize);
            
            ZoneItems = this.ViewModel.Zones;
            
            // TableStateEditable chooses the layout; only the editable layout gets the list, drag
            // listener, adapter and save button, so those views are looked up only there.
            if (ViewModel.TableStateEditable)
            {
                SetContentView(Resource.Layout.activity_settings_zone_list);
                
				_listView = (DragSortListView)FindViewById(Resource.Id.zoneListView);
				_listView.setDragSortListener(new DragListner(this));
				
                _listView.Adapter = new SettingsZoneAdapter(this, (IMvxAndroidBindingContext)BindingContext);
                _listView.ItemsSource = ViewModel.Zones;
                // The save button only calls ZoneOrderSaveData; each drop has already written the
                // new order into the view model's Zones.
                FindViewById<ImageView>(Resource.Id.button_action).Click += SaveZoneOrder;
            }
            else
            {
                SetContentView(Resource.Layout.activity_settings_zone_list_no_edit);
            }

            Mvx.Resolve<IFontService>().SetFont(FindViewById<TextView>(Resource.Id.text_header_title), Mvx.Resolve<IFontService>().SemiBoldFont);
			
            var headerTitle = FindViewById<TextView>(Resource.Id.text_header_title);
            if (headerTitle != null)
            {
                var set = this.CreateBindingSet<SettingsZoneListView, SettingsZoneListViewModel>();
                set.Bind(headerTitle).To(vm => vm.Title);
                set.Apply();
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
            ViewModel.IsVisible = true;
        }

        protected override void OnPause()
        {
            base.OnPause();
            ViewModel.IsVisible = false;
        }

        protected override void OnStart()
        {
            base.OnStart();
            LoggerHelper.TraceView("/Users/runner/work/1/s/mobile-apps/Lantalia.Mobile/Lantalia.App.Droid/Views/Settings/LocationSettings/SettingsZoneListView.cs", "OnStart");
        }

        protected override void OnStop()
        {
            base.OnStop();
            LoggerHelper.TraceView("/Users/runner/work/1/s/mobile-apps/Lantalia.Mobile/Lantalia.App.Droid/Views/Settings/LocationSettings/SettingsZoneListView.cs", "OnStop");
        }

        private void SaveZoneOrder(object sender, EventArgs e)
        {
            ViewModel.ZoneOrderSaveData();
        }

        /// <summary>
        /// Adapter that ignores the template and the recycled view it is given and builds a new row
        /// for each item. It inflates item_swipe_list, writes the item's ToString into textName,
        /// and wraps the row in a DragSortItemView that is full width and as tall as its content.
        /// </summary>
        public class SettingsZoneAdapter : MvxAdapter
        {
            private readonly Context ctx;
            private readonly LayoutInflater inflater;
            
            public SettingsZoneAdapter(Context context, IMvxAndroidBindingContext bindingContext) : base(context, bindingContext)
            {
                ctx = context;
				inflater = (LayoutInflater) this.ctx.GetSystemService("layout_inflater");
            }
            
            protected override View GetBindableView(View convertView, object source, int templateId)
            {
                // The templateId that is passed in is overwritten, so every row uses the same
                // layout.
                templateId = Resource.Layout.item_swipe_list;
                var itemView = inflater.Inflate(templateId, null);
                // The row text is set once from ToString, not bound, so an item's text changes
                // show only when its row is built again.
                itemView.FindViewById<TextView>(Resource.Id.textName).Text = source.ToString();

                var view = new DragSortItemView(ctx) {LayoutParameters = new AbsListView.LayoutParams(
                        ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent)};
                view.AddView(itemView);
                return view;
            }
        }

		/*
		 * Class that enables DragSortListView reordering
		 */
		private class DragListner : DragSortListView.IDragSortListener
		{
			private readonly SettingsZoneListView parent;

			public void MoveItem(int from, int to)
			{
				// An index equal to or past the count ends the move with no change. Example: with
				// ZoneItems [A, B, C], from 0 and to 2, removing A gives [B, C] and inserting it
				// at 2 gives [B, C, A]; to counts positions after the removal.
				if (parent.ZoneItems.Count <= from || parent.ZoneItems.Count <= to) return;
				// ToList copies the list, so the old list object is unchanged until ZoneItems is
				// reassigned.
				var temp = parent.ZoneItems.ToList();
				var item = temp[from];
				temp.RemoveAt(from);
				temp.Insert(to, item);
				parent.ZoneItems = temp;
			}

			public DragListner(SettingsZoneListView parent)
			{
				this.parent = parent;
			}

			public void OnItemDrop(int from, int to)
			{
				/* Sometimes floats of list (item to drag on view) is released and the item is re-added to the list.
				 * This is not happening every time so ZoneItems was checked for Null.
				 */
				if (parent.ZoneItems == null)
				{
					parent.ZoneItems = parent.ViewModel.Zones;
				}
				MoveItem(@from, to);
				// The reordered list replaces the view model's Zones, and reassigning ItemsSource
				// shows the new order in the list view.
				parent.ViewModel.Zones = parent.ZoneItems;
				parent._listView.ItemsSource = parent.ZoneItems;
			}

			/// <summary>
			/// Drag and remove events are ignored, so the order changes only when an item is
			/// dropped.
			/// </summary>
			public void OnItemDrag(int from, int to)
			{
			}

			public void OnItemRemove(int position)
			{
			}
		}
	}
}
