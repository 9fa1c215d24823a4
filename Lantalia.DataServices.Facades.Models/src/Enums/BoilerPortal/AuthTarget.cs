namespace Lantalia.DataServices.Facades.Models.Enums.BoilerPortal
{
    /// <summary>
    /// Values are implicit from zero, so Lantalia is the default for an unset field.
    /// </summary>
    public enum AuthTarget
    {
        Lantalia,
        Database
    }
}
