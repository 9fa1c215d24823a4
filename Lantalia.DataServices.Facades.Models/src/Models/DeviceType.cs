namespace Lantalia.DataServices.Facades.Models.Models
{
    /// <summary>
    /// Values are implicit from zero, so Zone is the default for an unset field.
    /// </summary>
    public enum DeviceType
    {
        Zone,
        DWH,
        Gateway,
        System,

        // Members the facades and the app use by these names.
        Controller,
        DHW,
        DomesticHotWater,
        Flowtemp,
        HotWater,
        TCS,
        Thermostat
    }
}
