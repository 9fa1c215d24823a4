namespace Lantalia.DataServices.Facades.Models.Enums
{
    /// <summary>
    /// Single is 0, so an unset view type reads as Single.
    /// </summary>
    public enum LocationViewType
    {
        Single = 0,
        Multi = 1,

        // Members the facades and the app use by these names.
        ListView = 2,
        MZ = 3,
        MultiZone = 4,
        Multiple = 5,
        MultizoneView = 6,
        QuickActionSingleZone = 7,
        SZ = 8,
        SingleZone = 9,
        SingleZoneView = 10,
        Thermostat = 11,
        ThermostatView = 12,
        ZoneListView = 13
    }
}
