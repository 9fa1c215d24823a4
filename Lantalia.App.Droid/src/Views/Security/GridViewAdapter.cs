/*
 * Provides a five-column grid of camera recordings whose cells show small thumbnails.
 * RecordingsGridView builds its default GridViewAdapter itself and, when its adapter is replaced,
 * carries the items and item template over to the new one. GridViewAdapter binds each cell through
 * MvvmCross, then fills its image either from a bundled demo picture or from the camera's image
 * bytes, scaled to 120 by 66. It remembers the ImageView used at each position, so disposing the
 * adapter also disposes those views and their drawables.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Platform;
using Lantalia.App.Core.Services;
using Lantalia.App.Core.ViewModels.Security;
using Lantalia.App.Droid.Converters;

namespace Lantalia.App.Droid.Views.Security
{
    public class RecordingsGridView : MvxGridView
    {
        public RecordingsGridView(Context context, IAttributeSet attrs) : base(context, attrs, new GridViewAdapter(context))
        {
            NumColumns = 5;
        }
        
        public RecordingsGridView(Context context, IAttributeSet attrs, GridViewAdapter adapter) : base(context, attrs, adapter)
        {
            NumColumns = 5;
        }

        public new GridViewAdapter Adapter
        {
            get => base.Adapter as GridViewAdapter;
            set {
                var currentAdapter = Adapter;

                if (currentAdapter == value)
                {
                    //Makes the call idempotent
                    return;
                }
                
                // Copying the source and template keeps the grid showing the same items after a
                // swap. When either the old or the new adapter is null, nothing is copied.
                if (currentAdapter != null && value != null)
                {
                    value.ItemsSource = currentAdapter.ItemsSource;
                    value.ItemTemplateId = currentAdapter.ItemTemplateId;
                }

                base.Adapter = value;
            }
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Adapter?.Dispose();
                // This goes through the setter: with a null value it skips the copy and only
                // detaches the adapter from the grid.
                Adapter = null;
            }

            base.Dispose(disposing);
        }
    }
    
    public class GridViewAdapter : MvxAdapter
    {
        private readonly IImageResizerService _imageResizer;
        /// <summary>
        /// Maps each position to the ImageView last handed out for it. A recycled view can sit
        /// under several positions.
        /// </summary>
        private readonly Dictionary<int, ImageView> _imageViews;
        private readonly IDemoDetectorService _demoDetector;
        
        public GridViewAdapter(Context context) : base(context)
        {
            _imageResizer = Mvx.Resolve<IImageResizerService>();
            _imageViews = new Dictionary<int, ImageView>();
            _demoDetector = Mvx.Resolve<IDemoDetectorService>();
        }

        protected GridViewAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            _imageResizer = Mvx.Resolve<IImageResizerService>();
            _imageViews = new Dictionary<int, ImageView>();
            _demoDetector = Mvx.Resolve<IDemoDetectorService>();
        }
        
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = base.GetView(position, convertView, parent);
            var imageView = view?.FindViewById<ImageView>(Resource.Id.security_recordings_item_image);
            // A null view is also stored under its position; Dispose skips null entries.
            _imageViews[position] = imageView;

            if (GetRawItem(position) is CameraImageModel camera && imageView != null)
            {
                // The image is cleared first so a recycled cell never keeps the previous camera's
                // picture, including when no new image is set below.
                imageView.SetImageDrawable(null);
                if(_demoDetector.IsDemoActive())
                {
                    // The resource name is built from the camera's lower-cased name, with a
                    // default drawable id passed alongside it. The bitmap is scaled to the same
                    // 120 by 66 as the live images.
                    using var drawable = (BitmapDrawable)(CameraToDrawableHelper.GetDrawable("demo_camera_" + camera.Name.ToLower(), Resource.Drawable.demo_camera_living_room_outside));
                    using var newDrawable = new BitmapDrawable(Context.Resources, Bitmap.CreateScaledBitmap(drawable.Bitmap, 120, 66, true));
                    imageView.SetImageDrawable(newDrawable);
                }
                else
                {
                    var imageAsBytes = _imageResizer.ResizeImage(camera.Image, 120, 66, 0.7f);
                    // A null or empty result leaves the cell with no image.
                    if (imageAsBytes != null && imageAsBytes.Length > 0)
                    {
                        using var image = BitmapFactory.DecodeByteArray(imageAsBytes, 0, imageAsBytes.Length);
                        using var drawable = new BitmapDrawable(Context.Resources, image);
                        imageView.SetImageDrawable(drawable);
                    }
                }
            }
            
            return view;
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Copying into a HashSet lists each ImageView once, so a view stored under several
                // positions is disposed only once.
                foreach (var imageView in new HashSet<ImageView>(_imageViews.Values))
                {
                    if (imageView == null)
                    {
                        continue;
                    }
                    imageView.Drawable?.Dispose();
                    imageView.Dispose();
                }
                _imageViews.Clear();
            }
            base.Dispose(disposing);
        }
    }
}
