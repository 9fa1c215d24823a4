namespace Lantalia.DataServices.Facades.Models.Enums
{
    public enum ThermostatMode
    {
        /// <summary>
        /// DHWOff is 0, so an unset mode reads as hot water off.
        /// </summary>
        DHWOff = 0,
        DHWOn = 1,

        // Members the facades and the app use by these names.
        Heat = 2,

        // The facades and the app name the hot water states in other words as well.
        On = DHWOn, HotWaterOn = DHWOn, DomesticHotWaterOn = DHWOn,
        Off = DHWOff, HotWaterOff = DHWOff
    }
}
