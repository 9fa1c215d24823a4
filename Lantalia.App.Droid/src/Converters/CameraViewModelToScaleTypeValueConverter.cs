/*
 * Chooses how a camera image is scaled: a real camera picture is stretched to fill the view, while
 * the default placeholder is fitted and centred.
 */
using System;
using System.Globalization;
using Android.Graphics.Drawables;
using Android.Widget;
using Lantalia.App.Core.ViewModels.Security;
using MvvmCross.Platform.Converters;

namespace Lantalia.App.Droid.Converters
{
    public class CameraViewModelToScaleTypeValueConverter : MvxValueConverter<CameraViewModel, ImageView.ScaleType>
    {
        protected override ImageView.ScaleType Convert(CameraViewModel value, Type targetType, object parameter, CultureInfo culture)
        {
            // Runs the drawable converter again through its object-returning Convert, so the image
            // is loaded a second time here.
            var cameraDrawable = (Drawable)new CameraViewModelToDrawableValueConverter().Convert(value, targetType, parameter, culture);
            var defaultDrawable = CameraToDrawableHelper.GetDrawable(
                CameraViewModelToDrawableValueConverter.DefaultDrawableId);

            // Matching constant states mean the camera drawable came from the default resource.
            if (cameraDrawable.GetConstantState() != defaultDrawable.GetConstantState())
            {
                return ImageView.ScaleType.FitXy;
            }
            return ImageView.ScaleType.FitCenter;
        }
    }
}
