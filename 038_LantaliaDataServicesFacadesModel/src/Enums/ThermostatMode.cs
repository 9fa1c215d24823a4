namespace Lantalia.DataServices.Facades.Models.Enums
{
    public enum ThermostatMode
    {
        /// <summary>
        /// DHWOff is 0, so an unset mode reads as hot water off.
        /// </summary>
        DHWOff = 0,
        DHWOn = 1
    }
}
