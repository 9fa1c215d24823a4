/*
 * Maps an active flag to a view alpha for bindings: inactive draws at 0.3 opacity and active is
 * fully opaque at 1.0.
 */
using MvvmCross.Platform.Converters;
using System;
using System.Globalization;

namespace Lantalia.App.Droid.Converters
{
    public class CameraImageActiveToAlphaValueConverter : MvxValueConverter<bool, float>
    {
        protected override float Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!value)
                return 0.3f;
            else
                return 1.0f;
        }
    }
}
