/*
 * Gives an alpha value: inactive quick actions are drawn at 0.4 opacity and active ones fully
 * opaque at 1.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Lantalia.App.Droid.Converters
{
    public class QuickActionActiveToAlphaValueConverter : MvxValueConverter<bool, float>
    {
        protected override float Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return !value ? 0.4f : 1f;
        }
    }
}
