/*
 * Picks the drawable for a camera: in demo mode a bundled resource named after the camera image,
 * otherwise the image stored at the camera's local path, with a shared default image as the
 * fallback in both cases.
 */
using System;
using System.Globalization;
using Android.Graphics.Drawables;
using Honeywell.AppAnalyticsService;
using Lantalia.App.Core.Services;
using Lantalia.App.Core.ViewModels.Security;
using MvvmCross.Platform;
using MvvmCross.Platform.Converters;

namespace Lantalia.App.Droid.Converters
{
    public class CameraViewModelToDrawableValueConverter : MvxValueConverter<CameraViewModel, Drawable>
    {
        /// <summary>
        /// Public so the scale-type converter can tell when this default was used.
        /// </summary>
        public const int DefaultDrawableId = 2131231051;

        protected override Drawable Convert(CameraViewModel value, Type targetType, object parameter, CultureInfo culture)
        {
            if (Mvx.Resolve<IDemoDetectorService>().IsDemoActive())
            {
                // Lower-cased to match the lower-case resource names built below.
                var imageName = value.ImageName.ToLower();
                if (imageName == "iconcamera")
                    return CameraToDrawableHelper.GetDrawable(DefaultDrawableId);

                return CameraToDrawableHelper.GetDrawable($"{CameraToDrawableHelper.FilePrefix}{imageName}", DefaultDrawableId);
            }

            return CameraToDrawableHelper.GetDrawableFromPath(value.LocalImagePath, DefaultDrawableId);
        }
    }
}
