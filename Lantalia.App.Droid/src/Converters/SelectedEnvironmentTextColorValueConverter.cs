/*
 * Colours the selected environment's text. The bound string is compared with the converter
 * parameter's string form using a case-sensitive comparison; equal strings give graphite_cc and
 * others give cyan_50. The resource id is then turned into a Color through the application
 * context.
 */
using System;
using System.Globalization;
using Android.App;
using Android.Graphics;
using MvvmCross.Platform.Converters;
using Lantalia.App.Droid.Extensions;

namespace Lantalia.App.Droid.Converters
{
    public class SelectedEnvironmentTextColorValueConverter : MvxValueConverter<string, Color>
    {
        protected override Color Convert(string value, Type targetType, object parameter, CultureInfo culture)
        {
            var color = Resource.Color.cyan_50;

            if (string.Compare(value, parameter.ToString()) == 0)
            {
                color = Resource.Color.graphite_cc;
            }

            return color.TryToColor(Application.Context);
        }
    }
}
