/*
 * Builds Android drawables for camera and recording images from a file path, raw bytes or a
 * resource name, and falls back to a caller-supplied default drawable whenever the source cannot
 * be used. Every lookup runs against the application context resolved through MvvmCross, so the
 * helper holds no state of its own.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using AndroidX.Core.Content;
using Honeywell.AppAnalyticsService;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid;

namespace Lantalia.App.Droid.Converters
{
    internal static class CameraToDrawableHelper
    {
        /// <summary>
        /// Joined with a lower-cased image name to find bundled demo drawables, e.g.
        /// demo_camera_garage.
        /// </summary>
        public const string FilePrefix = "demo_camera_";
        
        public static Drawable GetDrawableFromPath(string path, int defaultDrawableId)
        {
            // Drawable.CreateFromPath returns null when the file cannot be read as an image, which
            // selects the default.
            return Drawable.CreateFromPath(path) ?? GetDrawable(defaultDrawableId);
        }

        public static Drawable GetDrawable(byte[] bytes, int defaultDrawableId)
        {
            // Null or empty input skips decoding and goes straight to the default.
            if (bytes == null || bytes.Length == 0)
            {
                return GetDrawable(defaultDrawableId);
            }
            try
            {
                using var bitmap = BitmapFactory.DecodeByteArray(bytes, 0, bytes.Length);
                return new BitmapDrawable(Context.Resources, bitmap);
            }
            catch (Exception e)
            {
                // Decoding failures are reported to analytics and never reach the binding; the
                // default is shown instead.
                Mvx.Resolve<IAppAnalyticsService>().TrackException(e);
                return GetDrawable(defaultDrawableId);
            }
        }

        public static Drawable GetDrawable(string resourceName, int defaultDrawableId)
        {
            var drawableId = Context.Resources.GetIdentifier(resourceName, "drawable", Context.PackageName);
            
            // GetIdentifier returns 0 when no drawable has that name.
            if(drawableId == 0)
            {
                return GetDrawable(defaultDrawableId);
            }

            return GetDrawable(drawableId);
        }

        public static Drawable GetDrawable(int resourceId)
        {
            return ContextCompat.GetDrawable(Context, resourceId);
        }

        /// <summary>
        /// Resolved on each access rather than cached.
        /// </summary>
        private static Context Context => Mvx.Resolve<IMvxAndroidGlobals>().ApplicationContext;
        
        #pragma warning disable 414, 3016, 612, 618
        private static readonly int[] __drawable_resources = new int[] {
			2131230869,
			2131230870,
			2131230871,
			2131230872,
			2131230873,
			2131230879,
			2131230880,
			2131230881,
			2131230882,
			2131230883,
			2131230889,
			2131230890,
			2131230891,
			2131230892,
			2131230893
		};
        #pragma warning restore 414, 3016, 612, 618
    }
}
