namespace Lantalia.DataServices.Facades.Models.Models.BoilerPortal
{
    /// <summary>
    /// A consumer's location in the installer portal list; no caller reads its fields.
    /// </summary>
    public class ConsumerLocationItemModel
    {
    }
}
