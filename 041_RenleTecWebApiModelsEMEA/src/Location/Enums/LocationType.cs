namespace RenleTec.WebApi.Models.EMEA.Location.Enums
{
    /// <summary>
    /// Positional from 0, so Commercial is the default value.
    /// </summary>
    public enum LocationType
    {
        Commercial,
        Residential,

        // Members the facades and the app use by these names.
        House
    }
}
