/*
 * Turns an int count into a float width: 25 per item plus at most two extra 5-unit steps.
 */
using System;
using MvvmCross.Platform.Converters;

namespace Lantalia.App.Core.Converters
{
    /// <summary>
    /// Converts an integer to a width by multiplying by 25
    /// </summary>
    public class WidthFromCount : MvxValueConverter<int,float>
    {
        public WidthFromCount()
        {

        }

        protected override float Convert(int value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            float result = value * 25f;
            // Counts above 1 add 5, and counts above 2 add another 5. So 1 gives 25, 2 gives 55, 3
            // gives 85 and 4 gives 110.
            result += value > 1 ? 5 : 0;
            result += value > 2 ? 5 : 0;         
            return result;
        }
    }
}
