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
        DomesticHotWaterOn = 2,
        Heat = 3,
        HotWaterOff = 4,
        HotWaterOn = 5,
        Off = 6,
        On = 7
    }
}
