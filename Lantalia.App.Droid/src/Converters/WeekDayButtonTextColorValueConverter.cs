/*
 * Picks the weekday button text colour. Disabled gives silver, Selected gives graphite_69, and
 * Unselected or any other state keeps the cyan_99 default. The resource id is then converted to a
 * Color through the application context.
 */
using System;
using System.Globalization;
using Android.App;
using Android.Graphics;
using MvvmCross.Platform.Converters;
using Lantalia.App.Core;
using Lantalia.App.Droid.Extensions;

namespace Lantalia.App.Droid.Converters
{
    public class WeekDayButtonTextColorValueConverter : MvxValueConverter<SelectableButtonModelState, Color>
    {
        protected override Color Convert(SelectableButtonModelState value, Type targetType, object parameter, CultureInfo culture)
        {
            var color = Resource.Color.cyan_99;

            if (value == SelectableButtonModelState.Disabled)
            {
                color = Resource.Color.silver;
            }
            else if (value == SelectableButtonModelState.Selected)
            {
                color = Resource.Color.graphite_69;
            }

            return color.TryToColor(Application.Context);
        }
    }
}
