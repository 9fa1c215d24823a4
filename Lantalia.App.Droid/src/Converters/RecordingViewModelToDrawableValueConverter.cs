/*
 * Picks the drawable for a recording: in demo mode a bundled resource named after its first image,
 * otherwise the recording's image bytes, with the same default as the byte converter.
 */
using System;
using System.Globalization;
using Lantalia.App.Core.Services;
using Lantalia.App.Core.ViewModels.Security;
using MvvmCross.Platform;
using MvvmCross.Platform.Converters;

namespace Lantalia.App.Droid.Converters
{
    public class RecordingViewModelToDrawableValueConverter : MvxValueConverter<RecordingViewModel, Android.Graphics.Drawables.Drawable>
    {
        private const int _defaultDrawableId = 2131230917;

        protected override Android.Graphics.Drawables.Drawable Convert(RecordingViewModel value, Type targetType, object parameter, CultureInfo culture)
        {
            if (Mvx.Resolve<IDemoDetectorService>().IsDemoActive())
                return CameraToDrawableHelper.GetDrawable($"{CameraToDrawableHelper.FilePrefix}{ value.Images[0].Name.ToLower()}", _defaultDrawableId);

            return CameraToDrawableHelper.GetDrawable(value.Image, _defaultDrawableId);
        }   
    }
}
