/*
 * Shows the room index image text only for AllOffNightTouch and AllOffHotelDoor, and sets it to
 * Gone for every other state, including the hotel door day and night variants.
 */
using System;
using System.Globalization;
using Android.Views;
using Lantalia.App.Core.ViewModels;
using MvvmCross.Platform.Converters;

namespace Lantalia.App.Droid.Converters
{
    public class RoomIndexImageTextNotVisibleValueConverter : MvxValueConverter<RoomState, ViewStates>
    {
        protected override ViewStates Convert(RoomState value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case RoomState.AllOffNightTouch:
                case RoomState.AllOffHotelDoor:
                    return ViewStates.Visible;
            }

            return ViewStates.Gone;
        }  
    }
}
