/*
 * Picks the icon for a string picker from its invoker type: a button invoker gets the straight
 * arrow and a text invoker gets the chevron.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using MvvmCross.Platform.Converters;
using Lantalia.App.Core.Enums;

namespace Lantalia.App.Droid.Converters
{
    public class StringPickerToDrawableValueConverter : MvxValueConverter<StringPickerType, int>
    {
        protected override int Convert(StringPickerType value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case StringPickerType.ButtonInvoker:
                    return Resource.Drawable.ic_straight_arrow;
                case StringPickerType.TextInvoker:
                    return Resource.Drawable.ic_chevron;
                default:
                    // Any other picker type throws, so a new type must be added here before it is
                    // bound.
                    throw new InvalidEnumArgumentException($"Unsupported StringPickerType '{value.GetType().Name}'");
            }
        }
    }
}
