/*
 * Hides the room image text for the four all-off states and shows it for every other room state.
 */
using System;
using System.Globalization;
using Android.Views;
using Lantalia.App.Core.ViewModels;
using MvvmCross.Platform.Converters;

namespace Lantalia.App.Droid.Converters
{
    public class RoomImageTextVisibleValueConverter : MvxValueConverter<RoomState, ViewStates>
    {
        protected override ViewStates Convert(RoomState value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                // These cases share one return; states not listed leave the switch and become
                // Visible.
                case RoomState.AllOffNightTouch:
                case RoomState.AllOffHotelDoor:
                case RoomState.AllOffHotelDoorDay:
                case RoomState.AllOffHotelDoorNight:
                    return ViewStates.Gone;
            }

            return ViewStates.Visible;
        }  
    }
}
