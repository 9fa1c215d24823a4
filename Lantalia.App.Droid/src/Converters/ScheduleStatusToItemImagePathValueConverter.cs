/*
 * Picks a coloured well-button drawable for a room's state in item rows. Programs and Temporary
 * give red, and Manual and WarningDisconnected both give cyan. TurningOff gives black, Off white,
 * the two away states orange, Cooling blue, Heating yellow and FrostProtect the frost drawable.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;
using Lantalia.App.Core.ViewModels;

namespace Lantalia.App.Droid.Converters
{
    public class ScheduleStatusToItemImagePathValueConverter : MvxValueConverter<RoomState, int>
    {
        protected override int Convert(RoomState value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case RoomState.Programs:
                case RoomState.Temporary:
                    return Resource.Drawable.ic_boton_well_red_w;
                case RoomState.Manual:
                case RoomState.WarningDisconnected:
                    return Resource.Drawable.ic_boton_well_cyan_w;
                case RoomState.TurningOff:
                    return Resource.Drawable.ic_boton_well_black_w;
                case RoomState.Off:
                    return Resource.Drawable.ic_boton_well_white_w;
                case RoomState.AwayNoHolidays:
                case RoomState.AwayWithHolidays:
                    return Resource.Drawable.ic_boton_well_orange_w;
                case RoomState.Cooling:
                    return Resource.Drawable.ic_boton_well_blue_w;
                case RoomState.Heating:
                    return Resource.Drawable.ic_boton_well_yellow_w;
                case RoomState.FrostProtect:
                    return Resource.Drawable.ic_boton_well_frost_w;
                default:
                    // Any other state falls back to orange, the same drawable used for the away
                    // states.
                    return Resource.Drawable.ic_boton_well_orange_w;
            }
        }
    }
}
