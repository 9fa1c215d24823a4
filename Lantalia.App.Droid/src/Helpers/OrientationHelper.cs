/*
 * Works out the screen orientation from the default display's rotation together with its pixel
 * size. Rotation alone is not enough, because on a device whose natural orientation is landscape,
 * rotation 0 means landscape. The code first decides whether the device is naturally portrait and
 * then maps the rotation to an orientation.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Lantalia.App.Droid.Helpers
{
    public static class OrientationHelper
    {
        public static ScreenOrientation GetScreenOrientation()
        {
            var wmgr = Application.Context.GetSystemService(Context.WindowService).JavaCast<IWindowManager>();

            var rotation = wmgr.DefaultDisplay.Rotation;

            DisplayMetrics dm = new DisplayMetrics();
            wmgr.DefaultDisplay.GetMetrics(dm);

            ScreenOrientation orientation;
            // True when the current shape fits a naturally tall device. For example, rotation 0 at
            // 1080x1920 (height greater than width) or rotation 90 at 1920x1080. A square display
            // passes neither test and takes the natural-landscape branch.
            if (((rotation == SurfaceOrientation.Rotation0 || rotation == SurfaceOrientation.Rotation180) && (dm.HeightPixels > dm.WidthPixels)) || ((rotation == SurfaceOrientation.Rotation90 || rotation == SurfaceOrientation.Rotation270) && (dm.WidthPixels > dm.HeightPixels)))
            {
                // On a naturally portrait device, 90 gives landscape, 180 gives upside-down
                // portrait and 270 gives reverse landscape.
                switch (rotation)
                {
                    case SurfaceOrientation.Rotation0:
                        orientation = ScreenOrientation.Portrait;
                        break;
                    case SurfaceOrientation.Rotation90:
                        orientation = ScreenOrientation.Landscape;
                        break;
                    case SurfaceOrientation.Rotation180:
                        orientation = ScreenOrientation.ReversePortrait;
                        break;
                    case SurfaceOrientation.Rotation270:
                        orientation = ScreenOrientation.ReverseLandscape;
                        break;
                    default:
                        orientation = ScreenOrientation.Portrait;
                        break;
                }
            }
            else
            {
                // On a naturally landscape device, for example rotation 0 at 1280x800, rotation 0
                // is landscape, 90 is portrait, and 180 and 270 give the reversed forms.
                switch (rotation)
                {
                    case SurfaceOrientation.Rotation0:
                        orientation = ScreenOrientation.Landscape;
                        break;
                    case SurfaceOrientation.Rotation90:
                        orientation = ScreenOrientation.Portrait;
                        break;
                    case SurfaceOrientation.Rotation180:
                        orientation = ScreenOrientation.ReverseLandscape;
                        break;
                    case SurfaceOrientation.Rotation270:
                        orientation = ScreenOrientation.ReversePortrait;
                        break;
                    default:
                        orientation = ScreenOrientation.Landscape;
                        break;
                }
            }
            return orientation;
        }
    }
}
