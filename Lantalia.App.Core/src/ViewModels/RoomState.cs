namespace Lantalia.App.Core.ViewModels
{
	using Lantalia.DataServices.Facades.Models.Enums;

	/// <summary>
	/// Values are numbered from 0 in declaration order. Add new members at the end to keep existing
	/// numbers.
	/// </summary>
	public enum RoomState
	{
		TempOveride,
		PermOverride,
		Economy,
		Auto,
		AutoWithEco,
		Away,
		DayOff,
		Custom,
		HeatingOff,
		Heat,
		Off,
		Unprogrammable,
		AwaitingSchedule,
		AutoChangeover,
		// States only the front end's converters name.
		WarningDisconnected,
		TurningOff,
		AwayNoHolidays,
		AwayWithHolidays,
		Cooling,
		FrostProtect,
		AllOffNightTouch,
		AllOffHotelDoor,
		AllOffHotelDoorDay,
		AllOffHotelDoorNight,
		// The front end's names for existing states.
		Programs = Auto,
		Temporary = TempOveride,
		Manual = PermOverride,
		Heating = Heat
	}
}
