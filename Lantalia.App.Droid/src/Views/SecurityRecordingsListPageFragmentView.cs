/*
 * Shows one page of security recordings in a bound list and keeps the hosting activity's date
 * display in step with scrolling. OnCreateView inflates the layout, sets fonts, installs a
 * RecordingsListAdapter and registers the fragment as the list's scroll listener. Each scroll
 * event reports the date of the top visible row, together with this page's number, to the host
 * activity. It also fills in row images: scaled demo pictures when a demo is active, otherwise a
 * background thumbnail fetch. DateSelected goes the other way and scrolls the list to a date,
 * while resume and pause toggle the view model's IsVisible flag.
 */
using System;
using System.Threading.Tasks;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Support.V4;
using Lantalia.App.Droid.Controls;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Core.ViewModels.Security;
using Lantalia.App.Core.Services;
using Lantalia.App.Droid.Converters;
using Lantalia.App.Droid.Services;
using MvvmCross.Platform;
using AbsListView = Android.Widget.AbsListView;
using MvvmCross.Binding.Droid.Views;
using Lantalia.App.Droid.Views.Security;

namespace Lantalia.App.Droid.Views
{
    [Register("lantalia.app.droid.views.SecurityRecordingsListFragmentView")]
    public class SecurityRecordingsListPageFragmentView : MvxFragment, AbsListView.IOnScrollListener
    {
        /// <summary>
        /// Resolved once in the constructor and checked on every scroll pass to choose between demo
        /// images and real thumbnails.
        /// </summary>
        readonly IDemoDetectorService _demoDetector;
        /// <summary>
        /// Set in OnCreateView; DateSelected and OnScroll both read it, so they only work after the
        /// view has been created.
        /// </summary>
        MvxListView list;

        public new SecurityRecordingsListPageViewModel ViewModel
        {
            get => base.ViewModel as SecurityRecordingsListPageViewModel;
            set => base.ViewModel = value;
        }

        /// <summary>
        /// The bundle carries no values; it only gives the fragment a non-null Arguments.
        /// </summary>
        public static SecurityRecordingsListPageFragmentView NewInstance()
        {
            var fragment = new SecurityRecordingsListPageFragmentView();
            var args = new Bundle();
            fragment.Arguments = args;
            return fragment;
        }

        public SecurityRecordingsListPageFragmentView()
        {
            // An IDemoDetectorService must already be registered with the container before this
            // fragment is constructed.
            _demoDetector = Mvx.Resolve<IDemoDetectorService>();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = this.BindingInflate(Resource.Layout.view_security_recordings_list, null);

            var fontService = Mvx.Resolve<IFontService>();

            fontService.SetFont(view.FindViewById<TextView>(Resource.Id.RecordingsListViewEmptyStateTitle), fontService.SemiBoldFont);
            fontService.SetFont(view.FindViewById<TextView>(Resource.Id.RecordingsListViewEmptyStateSubTitle), fontService.RegularFont);
            fontService.SetFont(view.FindViewById<TextView>(Resource.Id.securityrecordingslist_header_title), fontService.SemiBoldFont);

            list = view.FindViewById<MvxListView>(Resource.Id.recordings_list);
            // DateSelected and OnScroll cast Adapter back to RecordingsListAdapter, so the list
            // must keep this adapter type.
            list.Adapter = new RecordingsListAdapter(this.Activity, (IMvxAndroidBindingContext)this.BindingContext);
            list.SetOnScrollListener(this);

            return view;
        }

        public void DateSelected(DateTime dateTime)
        {
            var position = ((RecordingsListAdapter)this.list.Adapter).GetDatePosition(dateTime);
            // A negative position means the adapter holds no row for that date, and the list is
            // left where it is.
            if (position >= 0)
            {
                list.SetSelectionFromTop(position, 0);
            }
        }

        public void OnScrollStateChanged(AbsListView view, [GeneratedEnum] ScrollState scrollState) { }

        public void OnScroll(AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount)
        {
            // firstVisibleItem > 0 means no date is reported while the very first row is at the
            // top. The host activity must be a SecurityRecordingsListView or the cast fails.
            if (visibleItemCount > 0 && firstVisibleItem > 0)
            {
                var date = ((RecordingsListAdapter)this.list.Adapter).GetDateAtPosition(firstVisibleItem);
                ((SecurityRecordingsListView)Activity).DateSelectedFromListView(date, this.ViewModel.PageNumber);
            }

            // Only rows currently on screen are processed, from firstVisibleItem through
            // firstVisibleItem + visibleItemCount - 1.
            for (var i = firstVisibleItem; i < firstVisibleItem + visibleItemCount; i++)
            {
                if (this.list.Adapter.GetRawItem(i) is RecordingViewModel item)
                {
                    if (_demoDetector.IsDemoActive())
                    {
                        if (item.Images != null)
                        {
                            // The drawable name comes from the lower-cased name of the first
                            // image, with demo_camera_1 as the fallback resource; the bitmap is
                            // then scaled to 160 by 88 pixels with filtering.
                            using (var demoDrawable = (BitmapDrawable) CameraToDrawableHelper.GetDrawable($"demo_camera_{item.Images[0].Name.ToLower()}", Resource.Drawable.demo_camera_1)) {
                                using(var drawable = new BitmapDrawable(Context.Resources, Bitmap.CreateScaledBitmap(demoDrawable.Bitmap, 160, 88, true)))
                                {
                                    // The lookup runs on the on-screen row view for position i.
                                    var recordingImage = view?.GetChildAt(i - firstVisibleItem)?.FindViewById<ImageView>(Resource.Id.recordings_list_item_image);
                                    recordingImage?.SetImageDrawable(drawable);
                                }
                            }
                        }
                    }
                    else
                    {
                        //only for recording that have image, but we dont have image yet
                        if (item.Images != null) {
                            // A download is only wanted while the row has image entries but no
                            // image bytes yet.
                            if (item.Image == null || item.Image.Length == 0)
                            {
                                // OnScroll fires many times per gesture, so the LoadingThumbnail
                                // check keeps a row from starting a second fetch while one is
                                // running; Task.Run keeps the work off the UI thread.
                                if (!item.LoadingThumbnail)
                                    Task.Run(() => item.GetCachedThumbnailImageOrDownload());
                            }
                        }
                    }
                }
            }
        }

        public override void OnResume()
        {
            base.OnResume();

            if (ViewModel != null)
            {
                ViewModel.IsVisible = true;
            }
        }
        public override void OnPause()
        {
            base.OnPause();

            if (ViewModel != null)
            {
                ViewModel.IsVisible = false;
            }
        }
    }
}
