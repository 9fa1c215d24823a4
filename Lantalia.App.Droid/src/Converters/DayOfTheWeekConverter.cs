/*
 * Turns an integer into a DayOfWeek name, where 0 gives Sunday and 6 gives Saturday. Values
 * outside 0 to 6 give null.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Lantalia.App.Droid.Converters
{
    public class DayOfTheWeekConverter : MvxValueConverter<int, string>
    {
        protected override string Convert(int value, Type targetType, object parameter, CultureInfo culture)
        {
            return Enum.GetName(typeof(DayOfWeek), value);
        }
    }
}
