/*
 * Portrait screen for viewing or reordering security cameras. When the view model allows editing,
 * it shows a drag-sort list. Dropping a row reorders a local copy, writes it back to the view
 * model's `Cameras` and rebinds the list. The save button asks the view model to persist the
 * order. Otherwise a read-only layout is shown. The title is bound to the view model, and resume
 * and pause toggle the view model's visibility flag.
 */
using Android.App;
using Android.OS;
using MvvmCross.Binding.BindingContext;
using System;
using System.Collections.Generic;
using System.Linq;
using Lantalia.App.Core.ViewModels;
using MvvmCross.Droid.Views;
using DragSortClassLibrary;
using Android.Views;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using Android.Content;
using Android.Widget;
using MvvmCross.Platform;
using Lantalia.App.Droid.Services;
using Android.Content.PM;

namespace Lantalia.App.Droid
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class SettingsSecurityCameraOrderListView : MvxActivity
    {
        private DragSortListView _listView;

        /// <summary>
        /// Null when the bound view model is of another type, which the lifecycle handlers guard
        /// against.
        /// </summary>
        public new SettingsSecurityCameraOrderListViewModel ViewModel
        {
            get { return base.ViewModel as SettingsSecurityCameraOrderListViewModel; }
            set => base.ViewModel = value;
        }

        /// <summary>
        /// Starts as the view model's own list, then is replaced by a new list on each successful
        /// move.
        /// </summary>
        public List<SettingsSecurityCameraViewModel> CameraItems { get; set; } = new List<SettingsSecurityCameraViewModel>();

        /// <summary>
        /// The view model is told to close before the activity is popped.
        /// </summary>
        public override void OnBackPressed()
        {
            ViewModel.CloseView();
            base.OnBackPressed();
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            Window.SetSoftInputMode(SoftInput.AdjustResize);

            CameraItems = ViewModel.Cameras;

            if (ViewModel.TableStateEditable)
            {
                SetContentView(Resource.Layout.SettingsSecurityCameraOrderListView);

                _listView = FindViewById<DragSortListView>(Resource.Id.list_settings_security_camera_order);
                _listView.setDragSortListener(new DragListner(this));
                // The adapter shares this activity's binding context so its rows can bind.
                _listView.Adapter = new SettingsSecurityCameraOrderAdapter(this, (IMvxAndroidBindingContext)BindingContext);
                _listView.ItemsSource = ViewModel.Cameras;

                FindViewById<ImageView>(Resource.Id.settings_security_camera_order_edit_button_save).Click += SaveCameraOrder;
            }
            else
            {
                SetContentView(Resource.Layout.SettingsSecurityCameraOrderListViewReadOnly);
            }

            Mvx.Resolve<IFontService>().SetFont(FindViewById<TextView>(Resource.Id.settings_security_camera_order_title_text_view), Mvx.Resolve<IFontService>().SemiBoldFont);

            var titleTextView = FindViewById<TextView>(Resource.Id.settings_security_camera_order_title_text_view);
            // Guarded because the title view may not exist in the loaded layout.
            if (titleTextView != null)
            {
                var set = this.CreateBindingSet<SettingsSecurityCameraOrderListView, SettingsSecurityCameraOrderListViewModel>();
                set.Bind(titleTextView).To(vm => vm.Title);
                set.Apply();
            }
        }

        private void SaveCameraOrder(object sender, EventArgs e)
        {
            ViewModel.SecurityCameraOrderSaveData();
        }

        protected override void OnStart()
        {
            base.OnStart();

            Core.Helpers.LoggerHelper.TraceView();
        }

        protected override void OnStop()
        {
            base.OnStop();

            Core.Helpers.LoggerHelper.TraceView();
        }

        protected override void OnResume()
        {
            base.OnResume();

            var viewModel = ViewModel;
            if (viewModel != null)
            {
                viewModel.IsVisible = true;
            }
        }

        protected override void OnPause()
        {
            base.OnPause();

            var viewModel = ViewModel;
            if (viewModel != null)
            {
                viewModel.IsVisible = false;
            }
        }

        public class SettingsSecurityCameraOrderAdapter : MvxAdapter
        {
            private readonly Context ctx;
            private readonly LayoutInflater inflater;

            public SettingsSecurityCameraOrderAdapter(Context context, IMvxAndroidBindingContext bindingContext) :
                base(context, bindingContext)
            {
                ctx = context;
                inflater = (LayoutInflater)ctx.GetSystemService(Context.LayoutInflaterService);
            }

            /// <summary>
            /// `convertView` and the passed template are ignored. Each row is freshly inflated,
            /// labelled with `source.ToString()`, and wrapped full-width in a `DragSortItemView`
            /// for dragging.
            /// </summary>
            protected override View GetBindableView(View convertView, object source, int templateId)
            {
                templateId = Resource.Layout.SettingsSecurityCameraOrderListItem;
                
                var view = inflater.Inflate(templateId, null);
                view.FindViewById<TextView>(Resource.Id.settings_security_camera_order_list_item_text).Text = source.ToString();

                var item = new DragSortItemView(ctx)
                {
                    LayoutParameters = new AbsListView.LayoutParams(
                        AbsListView.LayoutParams.MatchParent,
                        AbsListView.LayoutParams.WrapContent)
                };

                item.AddView(view);

                return item;
            }
        }

        private class DragListner : DragSortListView.IDragSortListener
        {
            private readonly SettingsSecurityCameraOrderListView parent;

            /// <summary>
            /// Example: [A, B, C] with from 0 and to 2 removes A to give [B, C], then inserts it at
            /// 2, giving [B, C, A]. Out-of-range indices leave the order unchanged.
            /// </summary>
            public void MoveItem(int from, int to)
            {
                if (parent.CameraItems.Count > from && parent.CameraItems.Count > to)
                {
                    // Works on a copy and then swaps the reference, so the previous list object is
                    // not changed in place.
                    var list = parent.CameraItems.ToList();

                    var temp = list[from];
                    list.RemoveAt(from);
                    list.Insert(to, temp);

                    parent.CameraItems = list;
                }
            }

            public DragListner(SettingsSecurityCameraOrderListView parent)
            {
                this.parent = parent;
            }

            /// <summary>
            /// Falls back to the view model's cameras if the list was cleared. After moving, the
            /// new order goes to the view model, and resetting `ItemsSource` redraws the rows.
            /// </summary>
            public void OnItemDrop(int from, int to)
            {
                if (parent.CameraItems == null)
                {
                    parent.CameraItems = parent.ViewModel.Cameras;
                }

                MoveItem(from, to);

                parent.ViewModel.Cameras = parent.CameraItems;
                parent._listView.ItemsSource = parent.CameraItems;
            }

            /// <summary>
            /// Intermediate drag positions and removals are ignored; only the final drop changes
            /// the order.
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
