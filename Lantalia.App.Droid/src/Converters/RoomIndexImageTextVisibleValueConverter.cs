/*
 * Exact inverse of the not-visible index converter: AllOffNightTouch and AllOffHotelDoor give
 * Gone, every other state gives Visible.
 */
using System;
using System.Globalization;
using Android.Views;
using Lantalia.App.Core.ViewModels;
using MvvmCross.Platform.Converters;

namespace Lantalia.App.Droid.Converters
{
    public class RoomIndexImageTextVisibleValueConverter : MvxValueConverter<RoomState, ViewStates>
    {
        protected override ViewStates Convert(RoomState value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case RoomState.AllOffNightTouch:
                case RoomState.AllOffHotelDoor:
                    return ViewStates.Gone;
            }

            return ViewStates.Visible;
        }  
    }
}
