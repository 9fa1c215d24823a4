/*
 * Maps the security system status to an icon: Armed gives the secure-on icon, NotReady the
 * not-ready icon and NotArmed the off icon.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using MvvmCross.Platform.Converters;
using Lantalia.App.Core.Enums;

namespace Lantalia.App.Droid.Converters
{
    public class SecurityStatusToDrawableValueConverter : MvxValueConverter<SystemStatus, int>
    {
        protected override int Convert(SystemStatus value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case SystemStatus.Armed:
                    return Resource.Drawable.ic_secure_on;
                case SystemStatus.NotReady:
                    return Resource.Drawable.ic_secure_not_ready;
                case SystemStatus.NotArmed:
                    return Resource.Drawable.ic_secure_off;
                default:
                    // Any other status throws. The message carries the enum's type name,
                    // SystemStatus.
                    throw new InvalidEnumArgumentException($"Unsupported SecurityStatus '{value.GetType().Name}'");
            }
        }
    }
}
