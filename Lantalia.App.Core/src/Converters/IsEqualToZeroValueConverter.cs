/*
 * Returns true only when the bound int is 0. Negative and positive values alike give false.
 */
using System;
using MvvmCross.Platform.Converters;

namespace Lantalia.App.Core.Converters
{
    public class IsEqualToZeroValueConverter : MvxValueConverter<int,bool>
    {
        public IsEqualToZeroValueConverter()
        {

        }

        protected override bool Convert(int value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == 0)
            {
                return true;
            }

            return false;
        }
    }
}
