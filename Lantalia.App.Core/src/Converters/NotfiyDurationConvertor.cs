/*
 * Lowers a bound int by one, so 1 becomes 0 and 0 becomes -1. Only the forward direction is
 * defined.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Lantalia.App.Core.Converters
{
    public class NotfiyDurationConvertor : MvxValueConverter<int, int>
    {
        public NotfiyDurationConvertor()
        {
        }
        protected override int Convert(int value, Type targetType, object parameter, CultureInfo culture)
        {
                return (value - 1);
        }
    }
}
