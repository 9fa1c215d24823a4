namespace Lantalia.DataServices.Facades.Models.Enums
{
    /// <summary>
    /// The first two members share names with TypeOfBuilding but the two enums are distinct types;
    /// convert by name rather than by value.
    /// </summary>
    public enum TypeOfLocation
    {
        Commercial,
        Residential,
        Settings,
        AccountSettings,
        TermsOfService,

        // Members the facades and the app use by these names.
        Account,
        CleaningAndSanitation,
        Comfort,
        Devices,
        Devices2,
        EnergyManagement,
        EulaReadOnly,
        Food,
        Laundry,
        Linen,
        Logout,
        Office,
        Security,
        SmartHome
    }
}
