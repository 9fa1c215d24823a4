namespace Lantalia.DataServices.Facades.Models.Enums
{
    /// <summary>
    /// Single is 0, so an unset view type reads as Single.
    /// </summary>
    public enum LocationViewType
    {
        Single = 0,
        Multi = 1,

        // The facades and the app name the two views in other words as well.
        SingleZone = Single, SZ = Single, SingleZoneView = Single, QuickActionSingleZone = Single,
        Thermostat = Single, ThermostatView = Single,
        MultiZone = Multi, MZ = Multi, Multiple = Multi, MultizoneView = Multi, ListView = Multi,
        ZoneListView = Multi
    }
}
