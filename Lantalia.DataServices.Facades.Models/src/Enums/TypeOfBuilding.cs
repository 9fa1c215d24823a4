namespace Lantalia.DataServices.Facades.Models.Enums
{
    /// <summary>
    /// Values are implicit from zero, so Commercial is the default for an unset field.
    /// </summary>
    public enum TypeOfBuilding
    {
        Commercial,
        Residential,

        // Members the facades and the app use by these names.
        Apartment,
        Building,
        Flat,
        House
    }
}
