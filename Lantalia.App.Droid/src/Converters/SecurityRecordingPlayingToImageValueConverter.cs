/*
 * Shows the pause drawable while a recording plays (true) and the play drawable otherwise.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Lantalia.App.Droid.Converters
{
    public class SecurityRecordingPlayingToImageValueConverter : MvxValueConverter<bool, int>
    {
        protected override int Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return value ? Resource.Drawable.pauseButton : Resource.Drawable.playButton;
        }
    }
}
