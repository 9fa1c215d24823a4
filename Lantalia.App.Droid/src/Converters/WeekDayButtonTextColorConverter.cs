/*
 * Picks a weekday button's text colour from a bool: true reads the selected-day colour and false
 * the unselected-day colour from the application's resources.
 */
using System;
using System.Globalization;
using Android.App;
using MvvmCross.Platform.Converters;

namespace Lantalia.App.Droid.Converters
{
    public class WeekDayButtonTextColorConverter : MvxValueConverter<bool, Android.Graphics.Color>
    {
        protected override Android.Graphics.Color Convert(bool value, Type targetType, object parameter, CultureInfo culture)
        {
            return value
                ? Application.Context.Resources.GetColor(Resource.Color.FutueForecastSelectedDayTempColor)
                : Application.Context.Resources.GetColor(Resource.Color.FutueForecastUnselectedDayTempColor);
        }
    }
}
