/*
 * Resolves the drawable shown for a camera, passing the guest cabin drawable to the helper as the
 * default. In demo mode the name is built from the camera's name instead of its Image value.
 */
using System;
using System.Globalization;
using Android.Graphics.Drawables;
using MvvmCross.Platform;
using MvvmCross.Platform.Converters;
using Lantalia.App.Core.Services;
using Lantalia.App.Core.ViewModels.Security;

namespace Lantalia.App.Droid.Converters
{
    public class CameraImageModelToDrawableValueConverter : MvxValueConverter<CameraImageModel, Drawable>
    {
        private const int _defaultDrawableId = Resource.Drawable.guest_cabin;

        protected override Drawable Convert(CameraImageModel value, Type targetType, object parameter, CultureInfo culture)
        {
            var demoAppService = Mvx.Resolve<IDemoDetectorService>();

            if (demoAppService.IsDemoActive())
            {
                // For example, a camera named "Garden" looks up "demo_camera_garden".
                return CameraToDrawableHelper.GetDrawable("demo_camera_" + value.Name.ToLower(), _defaultDrawableId);
            }

            return CameraToDrawableHelper.GetDrawable(value.Image, _defaultDrawableId);
        }
    }
}
