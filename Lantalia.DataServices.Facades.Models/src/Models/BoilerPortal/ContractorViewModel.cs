namespace Lantalia.DataServices.Facades.Models.Models.BoilerPortal
{
    /// <summary>
    /// A contractor's details on the installer portal; no caller reads its fields.
    /// </summary>
    public class ContractorViewModel
    {
    }
}
