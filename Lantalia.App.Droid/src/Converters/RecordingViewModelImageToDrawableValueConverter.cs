/*
 * Turns a recording's raw image bytes into a drawable, showing the default recording image when
 * the bytes are null, empty or fail to decode.
 */
using System;
using System.Globalization;
using Android.Graphics.Drawables;
using MvvmCross.Platform.Converters;

namespace Lantalia.App.Droid.Converters
{
    public class RecordingViewModelImageToDrawableValueConverter : MvxValueConverter<byte[], Drawable>
    {
        private const int _defaultDrawableId = 2131230917;

        protected override Drawable Convert(byte[] value, Type targetType, object parameter, CultureInfo culture)
            => CameraToDrawableHelper.GetDrawable(value, _defaultDrawableId);
    }
}
