/*
 * Chooses the localized no-captures message for the camera view: the all-cameras wording when the
 * flag is true, otherwise the general wording.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using Lantalia.App.Core.Resources.LocalStrings;

namespace Lantalia.App.Core.Converters
{
    public class NoCapturesTextConverter : MvxValueConverter<bool, string>
    {
        protected override string Convert (bool allCameras, Type targetType, object parameter, CultureInfo culture)
        {
            return allCameras ? LocalStrings.SecurityCameraNoCapturesForAllInfo : LocalStrings.SecurityCameraNoCapturesInfo;
        }
    }
}
